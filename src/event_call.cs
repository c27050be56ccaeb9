/*
 * Collects handlers for the grooming and feeding steps. Each one toggles named scene objects
 * through Config helpers, moves the next and back buttons or plays sounds. They share state only
 * through three static fields, common to every instance of this component while the game runs.
 */
using UnityEngine;
using System.Collections;
using torvatro;
using UnityEngine.UI;
using System.Collections.Generic;

public class event_call:MonoBehaviour
{
	/// <summary>
	/// shampoo_flag and s_flag make shampoo and loading_fill two-step toggles. Because they are
	/// static, their phase carries over between instances.
	/// </summary>
	static bool shampoo_flag;
	static bool s_flag;
	static int laser_counter=0;

	void Update()
	{
		// Polled every frame. Once laser_counter is above 3 it is first set back to 0, so the
		// finishing steps below run once each time the count passes 3.
		if(laser_counter>3)
		{
			
			laser_counter=0;
			Config._Destroy_Drag("ear_tool (1))");
			Config._Move_X("ear_tool (1))",10,0.5f);
			Config._Move("next_button",4.11f,-2.2f,1,"bounce");
			Config._Move("back_button",-4.12f,-2.2f,1,"bounce");
			Config._Sprite_Renderer_Enable("in",false);
			Config.play_sound("click (1)",0);
			Config.play_sound("taske",1);
		}
}
	/// <summary>
	/// Hides cm1 and enables tool_btn, then switches the child 1 markers so tool_btn's is hidden
	/// and teeth_btn's is shown.
	/// </summary>
	void On_Paste_Complete()
	{
		Config._Sprite_Renderer_Enable("cm1",false);
		Config._Button_Enable("tool_btn",true);
		GameObject.Find("tool_btn").transform.GetChild(1).GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("teeth_btn").transform.GetChild(1).GetComponent<SpriteRenderer>().enabled=true;
		
	}

	/// <summary>
	/// Coroutine: shows the clock overlay with the animated needle for 3 seconds while the brush
	/// loses drag and moves along x. It then hides the overlay and starts the ss animation.
	/// </summary>
	IEnumerator On_Paste_Full()
	{
		GameObject.Find("paste_btn").GetComponent<Image>().enabled=false;
		Config._Sprite_Renderer_Enable("black-layer",true);
		Config._Sprite_Renderer_Enable("clock",true);
		Config._Sprite_Renderer_Enable("needle",true);
		Config._Animation_Enable("needle",true);
		Config._Destroy_Drag("t_brush");
		Config._Move_X("t_brush",10,0.5f);
		Config._Animation_Enable("cm3",true);
		Config._Sprite_Renderer_Enable("cm2",false);
		Config.play_sound("tick (1)",1);
		yield return new WaitForSeconds(3);
		Config.play_sound("tick (1)",0);
		Config._Sprite_Renderer_Enable("black-layer",false);
		Config._Sprite_Renderer_Enable("clock",false);
		Config._Sprite_Renderer_Enable("needle",false);
		Config._Animation_Enable("needle",false);
		Config._Animation_Enable("ss",true);
		Config.play_sound("taske (1)",1);

	}

	/// <summary>
	/// Opens the paste step: hides the dark layer, starts the cirle animator, deactivates paste_can
	/// and makes cm3 and t_brush visible and collidable, swapping which arrow shows.
	/// </summary>
	void Paste_Func()
	{
		Config.play_sound("nice (1)",1);
		Config._Sprite_Renderer_Enable("black-layer",false);
		GameObject.Find("cirle").GetComponent<Animator>().enabled=true;
		GameObject.Find("paste_can").SetActive(false);
		Config._Sprite_Renderer_Enable("cm1",true);
		Config._Sprite_Renderer_Enable("cm3",true);
		Config._Box_Collider_Enable("cm3",true);
		Config._Sprite_Renderer_Enable("t_brush",true);
		Config._Box_Collider_Enable("t_brush",true);
		Config._Animation_Enable("t_brush",true);
		Config._Sprite_Renderer_Enable("arrow",false);
		Config._Sprite_Renderer_Enable("arrow (1)",true);
	}

	/// <summary>
	/// Alternates on shampoo_flag. With the flag clear, a call sets the bar to half and makes
	/// shampo_bottle draggable. The next call sets it to full, moves the bottle out, then resets
	/// the bar and after 0.5 s brings both bars and hand_shampo in. A third call starts again at
	/// half.
	/// </summary>
	IEnumerator shampoo()
	{
		Config.play_sound("egg (1)",1);
		if(shampoo_flag==true)
		{
			GameObject.Find("loadingBarFront").GetComponent<Image>().fillAmount=1;
			shampoo_flag=false;
			Config._Animation_Enable(this.gameObject,false);
			Config._Sprite_Renderer_Enable("shampo_bottle",true);
			Config._Sprite_Renderer_Enable(this.gameObject,false);
			Config._Move_X("shampo_bottle",10,0.5f);
			Config._Move("loadingBarBg",0,555,1,"bounce");
			// The fill is cleared while the bar moves to y 555, so it shows empty when moved back
			// to 246.
			GameObject.Find("loadingBarFront").GetComponent<Image>().fillAmount=0;
			yield return new WaitForSeconds(0.5f);
			Config._Move("loadingBarBg",0,246,1,"bounce");
			Config._Move("loadingBarBg (1)",0,187,1,"bounce");
			Config._Move("hand_shampo",2.12f,-2.09f,1,"bounce");
		}
		else
		{
			GameObject.Find("loadingBarFront").GetComponent<Image>().fillAmount=0.5f;
			shampoo_flag=true;
			Config._Animation_Enable(this.gameObject,false);
			Config._Sprite_Renderer_Enable("shampo_bottle",true);
			Config._Sprite_Renderer_Enable(this.gameObject,false);
			Config.Add_Drag("shampo_bottle");
			Config._Box_Collider_Enable("shampo_bottle",true);
		}
	}
	/// <summary>
	/// The first call hides the sprite tagged s1. The second hides s2 and ends the shampoo step:
	/// hand_shampo loses drag and moves out, soap_btn is enabled, both bars move to y 555 and are
	/// emptied, and the markers switch to shampo_btn.
	/// </summary>
	void loading_fill(int i)
	{
		if(s_flag==false)
		{
			GameObject.FindGameObjectWithTag("s1").GetComponent<SpriteRenderer>().enabled=false;
			s_flag=true;
		}
		else
		{
			s_flag=false;
			GameObject.FindGameObjectWithTag("s2").GetComponent<SpriteRenderer>().enabled=false;
			Config._Destroy_Drag("hand_shampo");
			Config._Move_X("hand_shampo",10,0.5f);
			Config._Button_Enable("soap_btn",true);
			Config._Move("loadingBarBg",0,555,1,"bounce");
			Config._Move("loadingBarBg (1)",0,555,1,"bounce");
			GameObject.Find("loadingBarFront").GetComponent<Image>().fillAmount=0;
			GameObject.Find("soap_btn").transform.GetChild(1).GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find("shampo_btn").transform.GetChild(1).GetComponent<SpriteRenderer>().enabled=true;
			Config.play_sound("taske (1)",1);
		}
	}


	/// <summary>
	/// Swaps the cow sprite for the eating animation for 2.2 s, then rebinds the Animator so the
	/// next run starts from its default state before the cow shows again.
	/// </summary>
	IEnumerator eating_anime()
	{
		Config.play_sound("bunny_eat (1)",1);
		Config._Sprite_Renderer_Enable("cow",false);
		Config._Sprite_Renderer_Enable("eating_anime",true);
		Config._Animation_Enable("eating_anime",true);
		yield return new WaitForSeconds(2.2f);
		Config._Sprite_Renderer_Enable("cow",false);
		Config._Animation_Enable("eating_anime",false);
		GameObject.Find("eating_anime").GetComponent<Animator>().Rebind();
		Config._Sprite_Renderer_Enable("eating_anime",false);
		Config._Sprite_Renderer_Enable("cow",true);
	}
	void Sparking_Sound()
	{
		Config.play_sound("gt (1)",1);
	}

	void drink_sound(int i)
	{
		Config.play_sound("drink_sound",i);
	}

	/// <summary>
	/// Only 1 shows front_layer; any other value hides it.
	/// </summary>
	void front_layer(int flag)
	{
		if(flag==1)
		{
			Config._Sprite_Renderer_Enable("front_layer",true);
		}
		else
		{
			Config._Sprite_Renderer_Enable("front_layer",false);
		}
	}
}
