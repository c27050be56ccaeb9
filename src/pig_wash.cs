/*
 * Drives the pig-washing scene as a chain of stages. A copy of this component sits on each tool
 * object, and OnTriggerEnter branches on that object's name. Start bounces the tool buttons in,
 * and each button's method moves its tool onto the pig and disables the button. Soap fills bubble
 * sprites, the shower clears them, the towel clears drops and the picker reacts to stick_1. When
 * the soap, shower or towel stage reaches its count, it moves its tool off-scene and enables the
 * next button's collider and Animator. The settings, rate, replay and home methods match those in
 * egg_collecting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class pig_wash : MonoBehaviour
{
    /// <summary>
    /// These counts are per component, so only the copy whose object name selects a branch advances
    /// one. counter tracks bubbles made fully opaque (target 340), counter_shower tracks bubbles
    /// washed clear (341) and counter_towel tracks drops wiped (20).
    /// </summary>
    private int counter;
    private int counter_shower;
    private int counter_towel;
    private bool flag_btn;

    void Start()
    {
        StartCoroutine(button_up());
        
    }

    
    void Update()
    {
        
    }

    /// <summary>
    /// The five scale-ins are staggered 0.2 s apart, and each ScaleTo takes 1 s, so the buttons
    /// bounce in overlapping one after another.
    /// </summary>
    private IEnumerator button_up()
    {
    	iTween.ScaleTo(GameObject.Find("soap_btn"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(GameObject.Find("picker_btn"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(GameObject.Find("shower_btn"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(GameObject.Find("towel_btn"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(GameObject.Find("tube"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// Because this handler returns IEnumerator, Unity runs it as a coroutine. Each contact gets
    /// its own run, and the waits inside don't block other contacts.
    /// </summary>
    private IEnumerator OnTriggerEnter(Collider coll)
    {
    	if(transform.gameObject.transform.name == "collider")
    	{
    		if(coll.gameObject.tag == "bubble")
    		{
    			 Debug.Log(counter);

                 GameObject.Find("soap_parts").GetComponent<ParticleSystem>().Play();
                GameObject.Find("soap_sound").GetComponent<AudioSource>().Play();

    			// Each touch raises a bubble's alpha by 0.5, so a bubble starting at 0 goes 0 →
    			// 0.5 → 1 over two touches. It counts only on the touch that lands exactly on 1.
    			// The < 1 guard keeps a full bubble from counting again, since its collider stays
    			// on.
    			if(coll.gameObject.GetComponent<SpriteRenderer>().color.a < 1f)
    			{
    				 coll.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, coll.gameObject.GetComponent<SpriteRenderer>().color.a + 0.5f);

    				if(coll.gameObject.GetComponent<SpriteRenderer>().color.a == 1f)
    				{
    					counter++;

                        GameObject.Find("soap_parts").GetComponent<ParticleSystem>().Stop();

    					// The 340th filled bubble ends the soap stage. The soap loses its Drag so
    					// it can't be pulled back, flies to off_scene, and the shower button
    					// becomes usable.
    					if(counter == 340)
    					{
    						Destroy(GameObject.Find("soap").GetComponent<Drag>());

    						iTween.MoveTo(GameObject.Find("soap"),iTween.Hash("position",GameObject.Find("off_scene").transform.position,"time",1f));

                            GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("coming").GetComponent<AudioSource>().Play();

    						GameObject.Find("shower_btn").GetComponent<BoxCollider>().enabled = true;
    						GameObject.Find("shower_btn").GetComponent<Animator>().enabled = true;
    						
    						
    					// Reached once the last bubble is full; the loop waits 1 s per child before
    					// showing each water drop.
    					for(int i = 0; i < GameObject.Find("water_dropes").transform.childCount ; i++)
    					{
    						 yield return new WaitForSeconds(1f);
    						GameObject.Find("water_dropes").transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
    					}
    					}

    				}
    			}

    			
    			yield return new WaitForSeconds(0.5f);
    			
    			

    		}
    	}

    	if(transform.gameObject.transform.name == "washing_collider")
    	{
    		if(coll.gameObject.tag == "bubble")
    		{
                GameObject.Find("water_partss").GetComponent<ParticleSystem>().Play();

    			// This mirrors the soap step. Each touch lowers alpha by 0.5, so a full bubble
    			// needs two passes (1 → 0.5 → 0) and counts when it reaches exactly 0.
    			if(coll.gameObject.GetComponent<SpriteRenderer>().color.a > 0f)
    			{
    				 coll.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, coll.gameObject.GetComponent<SpriteRenderer>().color.a - 0.5f);

    				if(coll.gameObject.GetComponent<SpriteRenderer>().color.a == 0f)
    				{
    					counter_shower++;

    					// The 341st cleared bubble finishes the shower. The water sound stops at
    					// once, but the hit effects and the towel button wait 0.5 s while the gun
    					// is still flying off.
    					if(counter_shower == 341)
    					{
    						Destroy(GameObject.Find("washing_gun").GetComponent<Drag>());

    						iTween.MoveTo(GameObject.Find("washing_gun"),iTween.Hash("position",GameObject.Find("off_scene").transform.position,"time",1f));

                            GameObject.Find("water_sound").GetComponent<AudioSource>().Stop();

                            yield return new WaitForSeconds(0.5f);

                            GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("coming").GetComponent<AudioSource>().Play();

    						GameObject.Find("towel_btn").GetComponent<BoxCollider>().enabled = true;
    						GameObject.Find("towel_btn").GetComponent<Animator>().enabled = true;
    						
    						
    					}
    					// Turning off the cleared bubble's collider stops later passes from
    					// triggering on it and replaying the water particles.
    					coll.gameObject.GetComponent<BoxCollider>().enabled = false;

    				}
    			}

    		}
    	}


    	if(transform.gameObject.transform.name == "towel")
    	{
    		if(coll.gameObject.tag == "akela_drope")
    		{
                GameObject.Find("soap_sound").GetComponent<AudioSource>().Play();
    			// This uses the same two-touch fade as the shower, on drops tagged akela_drope. A
    			// drop's collider is disabled as soon as it reaches 0, so it counts once.
    			if(coll.gameObject.GetComponent<SpriteRenderer>().color.a > 0f)
    			{
    				 coll.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, coll.gameObject.GetComponent<SpriteRenderer>().color.a - 0.5f);

    				if(coll.gameObject.GetComponent<SpriteRenderer>().color.a == 0f)
    				{
    					counter_towel++;

    					coll.gameObject.GetComponent<BoxCollider>().enabled = false;

    					// After 20 drops the towel leaves and the picker button turns on. One
    					// second later the four sticks under sticks_obj appear, and
    					// picker_colliderPig counts their removal.
    					if(counter_towel == 20)
    					{
    						Destroy(GameObject.Find("towel").GetComponent<Drag>());

    						iTween.MoveTo(GameObject.Find("towel"),iTween.Hash("position",GameObject.Find("off_scene").transform.position,"time",1f));


    						GameObject.Find("picker_btn").GetComponent<BoxCollider>().enabled = true;
    						GameObject.Find("picker_btn").GetComponent<Animator>().enabled = true;

    						yield return new WaitForSeconds(1f);

    						GameObject.Find("sticks_obj").transform.GetChild(0).gameObject.SetActive(true);
                            GameObject.Find("sticks_obj").transform.GetChild(1).gameObject.SetActive(true);
                            GameObject.Find("sticks_obj").transform.GetChild(2).gameObject.SetActive(true);
                            GameObject.Find("sticks_obj").transform.GetChild(3).gameObject.SetActive(true);

    					}

    				}
    			}
    		}
    	}
    	if(transform.gameObject.transform.name == "picker_tone")
    	{
    		// On the picker itself, touching stick_1 removes its Drag and starts its Animator.
    		if(coll.gameObject.name == "stick_1")
    		{

    			Destroy(transform.gameObject.GetComponent<Drag>());

                GetComponent<Animator>().enabled = true;
    			

    		}
    	}


    }

    /// <summary>
    /// Each tool method follows one pattern: stop the button's Animator, tween the tool to a fixed
    /// spot over 0.5 s, and disable the button's collider so a second tap does nothing.
    /// </summary>
    private void picker()
    {
    	GameObject.Find("picker_btn").GetComponent<Animator>().enabled = false;

    	// Only x is given, so the picker keeps its current y and z.
    	iTween.MoveTo(GameObject.Find("picker_tone"),iTween.Hash("x",-2.45f,"time",0.5f,"easetype",iTween.EaseType.linear));

    	GameObject.Find("picker_btn").GetComponent<BoxCollider>().enabled = false;

    }

    private void shower()
    {

        // The water sound started here runs until the 341st cleared bubble stops it.
        GameObject.Find("water_sound").GetComponent<AudioSource>().Play();
    	GameObject.Find("shower_btn").GetComponent<Animator>().enabled = false;

    	iTween.MoveTo(GameObject.Find("washing_gun"),iTween.Hash("x",-2.45f,"y",1.39f,"time",0.5f,"easetype",iTween.EaseType.linear));

    	GameObject.Find("shower_btn").GetComponent<BoxCollider>().enabled = false;
    }

    private void soap()
    {
    	GameObject.Find("soap_btn").GetComponent<Animator>().enabled = false;

    	iTween.MoveTo(GameObject.Find("soap"),iTween.Hash("x",-2.45f,"y",2.5f,"time",0.5f,"easetype",iTween.EaseType.linear));

    	GameObject.Find("soap_btn").GetComponent<BoxCollider>().enabled = false;
    }

    private void towel()
    {
    	GameObject.Find("towel_btn").GetComponent<Animator>().enabled = false;

    	iTween.MoveTo(GameObject.Find("towel"),iTween.Hash("x",-2.45f,"y",2.5f,"time",0.5f,"easetype",iTween.EaseType.linear));

    	GameObject.Find("towel_btn").GetComponent<BoxCollider>().enabled = false;

    }

    private void itch_guard()
    {
    	GameObject.Find("tube").GetComponent<Animator>().enabled = false;

    	// The tween moves tube_obj, while the Animator and collider belong to tube, the button
    	// that on_sticksRemoved enables.
    	iTween.MoveTo(GameObject.Find("tube_obj"),iTween.Hash("x",-3.75f,"y",0.74f,"time",0.5f,"easetype",iTween.EaseType.linear));
    	GameObject.Find("tube").GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// This is the same open/close toggle as egg_collecting.settings. flag_btn flips first, and the
    /// settings collider is off until the last ScaleTo has been started.
    /// </summary>
    private IEnumerator settings()
    {
        if(flag_btn == false)
        {
            flag_btn = true;
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;

            iTween.ScaleTo(GameObject.Find("home"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));

            yield return new WaitForSeconds(0.7f);
            
            
            iTween.ScaleTo(GameObject.Find("rate"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));

            yield return new WaitForSeconds(0.7f);
            
            iTween.ScaleTo(GameObject.Find("replay"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));

            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
        }

        else if(flag_btn == true)
        {
            flag_btn = false;

            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;
            iTween.ScaleTo(GameObject.Find("replay"),iTween.Hash("x",0f,"y",0f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));

            yield return new WaitForSeconds(0.7f);

            iTween.ScaleTo(GameObject.Find("rate"),iTween.Hash("x",0f,"y",0f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));

            yield return new WaitForSeconds(0.7f);
            
            iTween.ScaleTo(GameObject.Find("home"),iTween.Hash("x",0f,"y",0f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));

            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
        }

    }

    private void rate_us()
    {
        Application.OpenURL("https://play.google.com/store/search?q=alsanex&c=apps&hl=en");
    }

    private void replay()
    {
        // LoadScene completes on the next frame, so DorbeVan.ShowUnityAd is still called before
        // the switch.
        SceneManager.LoadScene("selection_scene");
        DorbeVan.ShowUnityAd();
    }

    private void home()
    {
        SceneManager.LoadScene("1_Scene");
        // The Find for bg_sound still runs against the current objects, because the scene load
        // above finishes on the next frame.
        Destroy(GameObject.Find("bg_sound"));

    }


}
