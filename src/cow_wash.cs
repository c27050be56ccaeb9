/*
 * Runs a cow-washing scene as a chain of tool stages, where each finished stage unlocks the next
 * button. Start pops the tool buttons in one after another. Each button method stops its button's
 * animation, disables its collider and slides a tool into the play area. The same script sits on
 * several objects, and OnTriggerEnter picks its branch by the object's own name: soap contacts
 * fill bubbles until the shower button unlocks, water contacts clear them until the towel button
 * unlocks, and towel contacts wipe drops until the picker button and the sticks appear. settings
 * toggles a small menu whose entries leave the scene or open an external page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class cow_wash : MonoBehaviour
{
    /// <summary>
    /// These three tallies are instance fields, so each object carrying this script keeps its own.
    /// Only the OnTriggerEnter branch that matches that object's name ever advances one of them.
    /// </summary>
    int counter;
    int counter_shower;
    int counter_towel;
	// Use this for initialization
    bool flag_btn;
	void Start () {
        StartCoroutine(button_up());

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Scales the soap, picker, shower and towel buttons and the tube to full size with a bounce,
    /// starting 0.2 s apart (at 0, 0.2, 0.4, 0.6 and 0.8 s). Each tween lasts 1 s, so they overlap.
    /// </summary>
    IEnumerator button_up()
    {
        iTween.ScaleTo(GameObject.Find("soap_btn"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(.2f);
        iTween.ScaleTo(GameObject.Find("picker_btn"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(.2f);
        iTween.ScaleTo(GameObject.Find("shower_btn"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(.2f);
        iTween.ScaleTo(GameObject.Find("towel_btn"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(.2f);
        iTween.ScaleTo(GameObject.Find("tube"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
       yield return new WaitForSeconds(.3f);
       
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so each contact gets its own
    /// coroutine. The waits inside delay only that contact's follow-up, never other contacts.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider coll)
    {
        // Soap branch: every bubble contact plays the foam particles and sound, even on a bubble
        // that is already opaque.
        if (gameObject.transform.name == "collider" && coll.gameObject.tag == "bubble")
        {
            Debug.Log(counter);
            GameObject.Find("soap_parts").GetComponent<ParticleSystem>().Play();
            GameObject.Find("soap_sound").GetComponent<AudioSource>().Play();
            if (coll.gameObject.GetComponent<SpriteRenderer>().color.a < 1)
	    {
                // Each contact adds 0.5 to the bubble's alpha, so a bubble starting at 0 becomes
                // fully opaque on its second touch (0 → 0.5 → 1).
                coll.gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1, coll.gameObject.GetComponent<SpriteRenderer>().color.a+.5f);
                // Only the contact that lands the alpha exactly on 1 counts the bubble. Later
                // touches on an opaque bubble fail the alpha-below-1 test and add nothing.
                if (coll.gameObject.GetComponent<SpriteRenderer>().color.a == 1)
		{
                    counter++;
                    GameObject.Find("soap_parts").GetComponent<ParticleSystem>().Stop();
                    // On the 340th filled bubble the soap stage ends. Its Drag is removed so it
                    // can no longer be moved, it tweens off screen over 1 s, and the shower button
                    // gets its collider and animation back.
                    if (counter == 340)
                    {
                        Destroy(GameObject.Find("soap").GetComponent<Drag>());
                        iTween.MoveTo(GameObject.Find("soap"), iTween.Hash("position", GameObject.Find("off_scene").transform.position, "time", 1.0f));
                        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("coming").GetComponent<AudioSource>().Play();
                        GameObject.Find("shower_btn").GetComponent<BoxCollider>().enabled = true;
                        GameObject.Find("shower_btn").GetComponent<Animator>().enabled = true;
                   
                    // Water drops are revealed one per second, once, by the contact that filled
                    // the last bubble.
                    for (int i = 0; i < GameObject.Find("water_dropes").transform.childCount; i++)
                    {
                        yield return new WaitForSeconds(1.0f);
                        GameObject.Find("water_dropes").transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;

                    }
                    }
                   
                }

	    }
            yield return new WaitForSeconds(.5f);
        
		}

        // The water branch reverses the soap one: each contact lowers a bubble's alpha by 0.5, so
        // an opaque bubble vanishes after two contacts (1 → 0.5 → 0) and only then is counted.
        if (gameObject.transform.name == "washing_collider" && coll.gameObject.tag == "bubble")
        {
            GameObject.Find("water_partss").GetComponent<ParticleSystem>().Play();
            if (coll.gameObject.GetComponent<SpriteRenderer>().color.a > 0)
            {
                coll.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, coll.gameObject.GetComponent<SpriteRenderer>().color.a - .5f);
                if (coll.gameObject.GetComponent<SpriteRenderer>().color.a == 0)
                {
                    counter_shower++;
                    // On the 341st cleared bubble the gun is sent off screen and its water sound
                    // stops. The hit effects and the towel-button unlock follow 0.5 s later.
                    if (counter_shower == 341)
                    {
                        Destroy(GameObject.Find("washing_gun").GetComponent<Drag>());
                        iTween.MoveTo(GameObject.Find("washing_gun"), iTween.Hash("position", GameObject.Find("off_scene").transform.position, "time", 1.0f));
                       GameObject.Find("water_sound").GetComponent<AudioSource>().Stop();
                       yield return new WaitForSeconds(.5f);
                       GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
                       GameObject.Find("coming").GetComponent<AudioSource>().Play();
                        GameObject.Find("towel_btn").GetComponent<BoxCollider>().enabled = true;
                        GameObject.Find("towel_btn").GetComponent<Animator>().enabled = true;
                    }
                    // Turning off the cleared bubble's collider keeps it from triggering again.
                    // For the 341st bubble this happens only after the 0.5 s wait.
                    coll.gameObject.GetComponent<BoxCollider>().enabled = false;
                }
            }

        }


        // The towel branch matches drops by tag instead of bubbles. Each drop fades by 0.5 per
        // contact, and its collider is disabled as soon as it reaches 0, before the stage check
        // runs.
        if (gameObject.transform.name == "towel" && coll.gameObject.tag == "akela_drope")
        {
            GameObject.Find("soap_sound").GetComponent<AudioSource>().Play();
            if (coll.gameObject.GetComponent<SpriteRenderer>().color.a > 0)
            {
                coll.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, coll.gameObject.GetComponent<SpriteRenderer>().color.a - .5f);
                if (coll.gameObject.GetComponent<SpriteRenderer>().color.a == 0)
                {
                    counter_towel++;
                    coll.gameObject.GetComponent<BoxCollider>().enabled = false;
                    // After 20 wiped drops the picker button unlocks at once. One second later the
                    // first four children of sticks_obj are activated; these four children must
                    // exist, or GetChild throws.
                    if (counter_towel == 20)
                    {
                        Destroy(GameObject.Find("towel").GetComponent<Drag>());
                        iTween.MoveTo(GameObject.Find("towel"), iTween.Hash("position", GameObject.Find("off_scene").transform.position, "time", 1.0f));
                        GameObject.Find("picker_btn").GetComponent<BoxCollider>().enabled = true;
                        GameObject.Find("picker_btn").GetComponent<Animator>().enabled = true;
                        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("coming").GetComponent<AudioSource>().Play();
                        yield return new WaitForSeconds(1.0f);
                        GameObject.Find("sticks_obj").transform.GetChild(0).gameObject.SetActive(true);
                        GameObject.Find("sticks_obj").transform.GetChild(1).gameObject.SetActive(true);
                        GameObject.Find("sticks_obj").transform.GetChild(2).gameObject.SetActive(true);
                        GameObject.Find("sticks_obj").transform.GetChild(3).gameObject.SetActive(true);

                    }
                }
            }

        }
        
        // When the picker tool reaches stick_1, its Drag is removed and its Animator starts, so
        // the player can no longer drag it.
        if (gameObject.transform.name == "picker_tone" && coll.gameObject.name == "stick_1")
        {
            Destroy(gameObject.GetComponent<Drag>());
            gameObject.GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// picker, shower, soap, towel and itch_guard follow one pattern: stop the button's animation,
    /// tween a tool to a fixed spot over 0.5 s, and disable the button's collider so a second press
    /// can't start the move again.
    /// </summary>
    void picker()
    {
        GameObject.Find("picker_btn").GetComponent<Animator>().enabled = false;
        iTween.MoveTo(GameObject.Find("picker_tone"), iTween.Hash("x", -2.45f, "time", .5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("picker_btn").GetComponent<BoxCollider>().enabled = false;
    }

    void shower()
    {
        GameObject.Find("shower_btn").GetComponent<Animator>().enabled = false;
        GameObject.Find("water_sound").GetComponent<AudioSource>().Play();
        // shower also starts the water sound, which the water branch stops when that stage ends.
        iTween.MoveTo(GameObject.Find("washing_gun"), iTween.Hash("x", -2.45f,"y",1.39f, "time", .5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("shower_btn").GetComponent<BoxCollider>().enabled = false;
    }

    void soap()
    {
        GameObject.Find("soap_btn").GetComponent<Animator>().enabled = false;
        iTween.MoveTo(GameObject.Find("soap"), iTween.Hash("x", -2.45f, "y", 2.5f, "time", .5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("soap_btn").GetComponent<BoxCollider>().enabled = false;
    }

    void towel()
    {
        GameObject.Find("towel_btn").GetComponent<Animator>().enabled = false;
        iTween.MoveTo(GameObject.Find("towel"), iTween.Hash("x", -2.45f, "y", 2.5f, "time", .5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("towel_btn").GetComponent<BoxCollider>().enabled = false;
    }

    void itch_guard()
    {
        GameObject.Find("tube").GetComponent<Animator>().enabled = false;
        // itch_guard moves tube_obj, not the tube button itself, and sends it to a different spot
        // from the other tools (x -3.75, y 0.74).
        iTween.MoveTo(GameObject.Find("tube_obj"), iTween.Hash("x", -3.75f, "y", 0.74f, "time", .5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("tube").GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Toggles a three-entry menu, with flag_btn recording whether it is open. Opening scales home,
    /// rate and replay up to 0.75 one by one; closing shrinks them to 0 in reverse order.
    /// </summary>
    IEnumerator settings()
    {
        if (!flag_btn)
        {
            // The flag flips before the animation runs, so the next call already takes the
            // opposite branch.
            flag_btn = true;
            // The settings collider stays off through both 0.7 s waits, about 1.4 s in all, so a
            // tap during the animation can't start the opposite toggle.
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;
            iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x", .75f, "y", .75f, "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(.7f);
            iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", .75f, "y", .75f, "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(.7f);
            iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", .75f, "y", .75f, "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
        }
        else if (flag_btn)
        {
            flag_btn = false;
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;
            iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", 0f, "y", 0f, "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(.7f);
            iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", 0f, "y", 0f, "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(.7f);
            iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x",0f, "y",0f, "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
        }
    }
    void rate_us()
    {
        // Opens the external page through the platform's default handler; the scene stays loaded.
        Application.OpenURL("https://play.google.com/store/search?q=examplegamestudio&c=apps&hl=en");
    }
    void replay()
    {
        // The scene change applies at the end of the frame, so the ad call below still runs from
        // this scene.
        SceneManager.LoadScene("selection_scene");
        DorbeVan.ShowUnityAd();
    }
    void home()
    {
        SceneManager.LoadScene("1_Scene");
        // LoadScene takes effect at the end of the frame, so bg_sound is still found here and
        // destroyed.
        Destroy(GameObject.Find("bg_sound"));
    }
}
