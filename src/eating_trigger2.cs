/*
 * Handles a fruit dropped onto the collider named eating_collider2. It hides the thought bubble,
 * advances the shared progress bar, parks a copy of the fruit in the basket for the current want
 * and destroys the dropped fruit. It then plays the opening animation and picks and shows the next
 * random want. The want lives in GameManager.Instance.fruit_wanted, which pony_eat_trigger reads
 * and writes in the same way.
 */
using UnityEngine;
using System.Collections;
using torvatro;
using UnityEngine.UI;

public class eating_trigger2 : MonoBehaviour 
{
	bool is_Again;
	int app_count=1;
	GameObject ob,ob1;
	/// <summary>
	/// Unity runs an IEnumerator trigger handler as a coroutine, which lets it wait between
	/// animation steps. Both this object's name and the tag eat_2 must match; any other collision
	/// does nothing.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		if(this.gameObject.transform.name=="eating_collider2" && col.gameObject.tag=="eat_2")
		{
			Config._Animation_Enable("think",false);
			// Rebind returns the think Animator to its default state, so the bubble starts from
			// the beginning when it is enabled again.
			GameObject.Find("think").GetComponent<Animator>().Rebind();
			Config._Sprite_Renderer_Enable("think",false);
			Config._Sprite_Renderer_Enable("think (1)",false);
			Config._Sprite_Renderer_Enable("think2",false);
			Config._Sprite_Renderer_Enable("eat2",false);
			app_count++;
			// Each feeding adds 0.1 while the bar is below 1; once fill_amount has reached 1,
			// feedings leave it unchanged and move the next and back buttons into view instead.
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
			// The collider is turned off before cloning, so the copy made below starts with it off
			// and gets no mouse or trigger events from it.
			Config._Box_Collider_Enable(col.gameObject,false);
			// The copy goes to the position and parent matching the want active on arrival. Want 2
			// (water) has no branch here, so no copy is made for it.
			if(GameManager.Instance.fruit_wanted==0)
			{
				ob=GameObject.Instantiate(col.gameObject,GameObject.Find ("pos").transform.position,GameObject.Find ("pos").transform.rotation);
				ob.transform.parent=GameObject.Find("basket1").transform;
				ob.name="eat1_clone";
			}
			else if(GameManager.Instance.fruit_wanted==1)
			{
				ob1=GameObject.Instantiate(col.gameObject,GameObject.Find ("pos2").transform.position,GameObject.Find ("pos2").transform.rotation);
				ob1.transform.parent=GameObject.Find("basket2").transform;
				ob1.name="eat2_clone";
			}
			else if(GameManager.Instance.fruit_wanted==3)
			{
				ob1=GameObject.Instantiate(col.gameObject,GameObject.Find ("pos6").transform.position,GameObject.Find ("pos6").transform.rotation);
				ob1.transform.parent=GameObject.Find("b3").transform;
				ob1.name="eat3_clone";
			}
			else if(GameManager.Instance.fruit_wanted==4)
			{
				ob1=GameObject.Instantiate(col.gameObject,GameObject.Find ("pos5").transform.position,GameObject.Find ("pos5").transform.rotation);
				ob1.transform.parent=GameObject.Find("b2").transform;
				ob1.name="eat4_clone";
			}
			else if(GameManager.Instance.fruit_wanted==5)
			{
				ob1=GameObject.Instantiate(col.gameObject,GameObject.Find ("pos4").transform.position,GameObject.Find ("pos4").transform.rotation);
				ob1.transform.parent=GameObject.Find("b1").transform;
				ob1.name="eat5_clone";
			}



			Destroy(col.gameObject);
			Config._Animation_Enable("open",true);
			// The dropped object is already destroyed, but this coroutine belongs to this
			// component, so the waits still run.
			yield return new WaitForSeconds(2.3f);
			Config._Animation_Enable("open",false);
			GameObject.Find("open").GetComponent<Animator>().Rebind();
			// Random.Range with int arguments excludes the upper bound, so the next want is 0 to 5
			// and may repeat the current one.
			GameManager.Instance.fruit_wanted=Random.Range(0,6);
			Config.play_sound("girl_smile (1)",1);
			yield return new WaitForSeconds(0.9f);
			if(GameManager.Instance.fruit_wanted==0)
			{
				// Enabling the collider of child 1 of the matching parent makes that item usable
				// for the round: 0 uses basket1, 1 basket2, 3 b3, 4 b2 and 5 b1.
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
				// Want 2 sets up the water round: the bowl gets its collider and drag back, and
				// pony_collider is enabled so pony_eat_trigger can react.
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
			// eats is indexed directly by the want, so its order must match the want numbers.
			// Water is left out of this second sprite change.
			if(GameManager.Instance.fruit_wanted!=2)
			{
				Config._Change_Sprite("apple1 (1)",GameObject.Find("GameObject").GetComponent<wash_5>().eats[GameManager.Instance.fruit_wanted]);
			}
		}
	}
}
