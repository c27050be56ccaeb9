/*
 * Handles the water round. When the object named water_bowl enters pony_collider, it hides the
 * thought bubble, advances the shared progress bar and plays the drinking animation with the bowl
 * placed at water_bowl_pos. It then returns the bowl and picks and shows the next random want. The
 * bookkeeping matches eating_trigger2, which sets up this round when it draws want 2.
 */
using UnityEngine;
using System.Collections;
using torvatro;
using UnityEngine.UI;

public class pony_eat_trigger : MonoBehaviour 
{

	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Runs as a coroutine so it can wait. It reacts only to a collider named water_bowl entering
	/// the object named pony_collider.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		if(this.gameObject.transform.name=="pony_collider" && col.gameObject.name=="water_bowl")
		{
			Config._Animation_Enable("think",false);
			GameObject.Find("think").GetComponent<Animator>().Rebind();
			Config._Sprite_Renderer_Enable("think",false);
			Config._Sprite_Renderer_Enable("think (1)",false);
			Config._Sprite_Renderer_Enable("think2",false);
			Config._Sprite_Renderer_Enable("eat2",false);

			// Same rule as eating_trigger2: add 0.1 while below 1, otherwise move in the next and
			// back buttons.
			if(GameManager.Instance.fill_amount<1)
			{
				Debug.Log(GameManager.Instance.fill_amount + "amout fill");
				GameManager.Instance.fill_amount=GameManager.Instance.fill_amount+0.1f;
				GameObject.Find("loadingBarFront").GetComponent<Image>().fillAmount=GameManager.Instance.fill_amount;
			}
			else
			{
				Config._Move("next_button",387,-123,1,"bounce");
				Config._Move("back_button",-263,-123,1,"bounce");
			}
			// Drag is removed and the collider set enabled before the bowl goes to the move and
			// scale helpers with water_bowl_pos and 0.5 s; the wait below matches that time.
			Config._Destroy_Drag(col.gameObject);
			Config._Box_Collider_Enable(col.gameObject,true);
			Config._Move(col.gameObject,"water_bowl_pos",0.5f);
			Config._Scale(col.gameObject,"water_bowl_pos",0.5f);
			yield return new WaitForSeconds(0.5f);
			// The cow is hidden while drink_anime plays for 3 s, then the bowl returns to about
			// (-0.11, 0.48) at scale 1.
			Config._Sprite_Renderer_Enable("cow",false);
			Config._Animation_Enable("drink_anime",true);
			yield return new WaitForSeconds(3);
			Config._Sprite_Renderer_Enable("drink_anime",false);
			Config._Animation_Enable("drink_anime",false);
			Config._Sprite_Renderer_Enable("front_layer",false);
			Config.play_sound("drink_sound",0);
			Config._Sprite_Renderer_Enable("cow",true);
			Config._Move("water_bowl",-0.1100001f,0.48f,0.5f);
			Config._Scale("water_bowl",1,1,0.5f);
			// Unlike eating_trigger2, no opening animation or 0.9 s wait comes before the next
			// pick. The range is 0 to 5, so water can be wanted again right away.
			GameManager.Instance.fruit_wanted=Random.Range(0,6);
			if(GameManager.Instance.fruit_wanted==0)
			{
				Config._Box_Collider_Enable(GameObject.Find("basket1").transform.GetChild(1).gameObject,true);
				Config._Change_Sprite("eat2",GameObject.Find("GameObject").GetComponent<wash_5>().eats[0]);
				Config._Animation_Enable("think",true);

				Debug.Log("i need eat1");
			}
			else if(GameManager.Instance.fruit_wanted==1)
			{
				Config._Box_Collider_Enable(GameObject.Find("basket2").transform.GetChild(1).gameObject,true);
				Config._Change_Sprite("eat2",GameObject.Find("GameObject").GetComponent<wash_5>().eats[1]);
				Config._Animation_Enable("think",true);
				Debug.Log("i need eat2");
			}
			else if(GameManager.Instance.fruit_wanted==2)
			{
				Debug.Log("i want water");
				// Drawing water again re-arms the bowl and pony_collider, so this handler runs
				// again for the next round.
				Config._Box_Collider_Enable("water_bowl",true);
				Config._Box_Collider_Enable("pony_collider",true);
				Config.Add_Drag("water_bowl");
				Config._Change_Sprite("eat2",GameObject.Find("GameObject").GetComponent<wash_5>().eats[2]);
				Config._Animation_Enable("think",true);
			}
			else if(GameManager.Instance.fruit_wanted==3)
			{
				Debug.Log("i want Orange");
				Config._Box_Collider_Enable(GameObject.Find("b3").transform.GetChild(1).gameObject,true);
				Config._Change_Sprite("eat2",GameObject.Find("GameObject").GetComponent<wash_5>().eats[3]);
				Config._Animation_Enable("think",true);
			}
			else if(GameManager.Instance.fruit_wanted==4)
			{
				Debug.Log("i want Orange");
				Config._Box_Collider_Enable(GameObject.Find("b2").transform.GetChild(1).gameObject,true);
				Config._Change_Sprite("eat2",GameObject.Find("GameObject").GetComponent<wash_5>().eats[4]);
				Config._Animation_Enable("think",true);
			}
			else if(GameManager.Instance.fruit_wanted==5)
			{
				Debug.Log("i want Orange");
				Config._Box_Collider_Enable(GameObject.Find("b1").transform.GetChild(1).gameObject,true);
				Config._Change_Sprite("eat2",GameObject.Find("GameObject").GetComponent<wash_5>().eats[5]);
				Config._Animation_Enable("think",true);
			}
			// Water is left out of the apple1 (1) sprite change; the other wants index eats
			// directly.
			if(GameManager.Instance.fruit_wanted!=2)
			{
				Config._Change_Sprite("apple1 (1)",GameObject.Find("GameObject").GetComponent<wash_5>().eats[GameManager.Instance.fruit_wanted]);
			}
		}
	}
}
