/*
 * Runs a memory round with three hidden pairs, rat, berry and grapes, each under two cover
 * objects. A handler for each cover adds one to its kind's counter in the shared GameManager and
 * calls main_func. It then turns off that cover's collider and shrinks the cover to 0 to reveal
 * the picture. main_func compares the three counters to decide between a found pair and a
 * mismatch, and a mismatch starts wrong_match. rotateObjects animates part_1 and part_2 in an
 * endless cycle, and the settings, rate, replay and home handlers form a small menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class cards_gameTwo : MonoBehaviour {
    /// <summary>
    /// True while the home, rate and replay buttons are shown; each settings run flips it.
    /// </summary>
    private bool flag_btn;
	// Use this for initialization
	void Start () {
            // The counters outlive the scene, so a new round sets them back to 0.
            GameManager.Instance.counter_rat = 0;
            GameManager.Instance.counter_berry = 0;
            GameManager.Instance.counter_grapes = 0;
            StartCoroutine (rotateObjects());
	}
	
	// Update is called once per frame
	void Update () {
		
	}



    /// <summary>
    /// Turns off the sprites of both rat covers once the pair is found. Later scale-backs of these
    /// covers then leave nothing visible.
    /// </summary>
    private void sprites_offrat()
    {
        GameObject.Find("hide_rat1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("hide_rat2").GetComponent<SpriteRenderer>().enabled = false;
    }
    /// <summary>
    /// Does the same as sprites_offrat for the two grapes covers.
    /// </summary>
    private void sprites_offgrapes()
    {
        GameObject.Find("hide_grapes1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("hide_grapes2").GetComponent<SpriteRenderer>().enabled = false;
    }
    /// <summary>
    /// Does the same as sprites_offrat for the two berry covers.
    /// </summary>
    private void sprites_offberry()
    {
        GameObject.Find("hide_berry1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("hide_berry2").GetComponent<SpriteRenderer>().enabled = false;
    }

    /// <summary>
    /// The one-second wait lets the player see the wrong cards before the counters are zeroed and
    /// every cover scales back to full size. A found pair keeps its 2 and its colliders stay off;
    /// the other covers take taps again.
    /// </summary>
    IEnumerator wrong_match()
    {
        yield return new WaitForSeconds(1);
        Debug.Log(" wrong  ");
        // A kind below 2 has not been found, so its counter restarts from 0 and both of its covers
        // take taps again. Example: rat 1, grapes 1 and berry 0 reset rat and grapes, and berry is
        // already 0. A kind at 2 skips this, and buttons_off keeps its colliders off.
        if (GameManager.Instance.counter_rat < 2)
        {
            GameManager.Instance.counter_rat = 0;
            GameObject.Find("hide_rat1").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("hide_rat2").GetComponent<BoxCollider>().enabled = true;
        }
        if (GameManager.Instance.counter_berry < 2)
        {
            GameManager.Instance.counter_berry = 0;
            GameObject.Find("hide_berry1").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("hide_berry2").GetComponent<BoxCollider>().enabled = true;
        }
        if (GameManager.Instance.counter_grapes < 2)
        {
            GameManager.Instance.counter_grapes = 0;
            GameObject.Find("hide_grapes1").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("hide_grapes2").GetComponent<BoxCollider>().enabled = true;
        }

        // These tweens also grow a found pair's covers, but sprites_off has hidden those sprites,
        // so only the unfound covers reappear.
        iTween.ScaleTo(GameObject.Find("hide_rat1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        iTween.ScaleTo(GameObject.Find("hide_rat2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));


        iTween.ScaleTo(GameObject.Find("hide_berry1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        iTween.ScaleTo(GameObject.Find("hide_berry2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));

        iTween.ScaleTo(GameObject.Find("hide_grapes1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        iTween.ScaleTo(GameObject.Find("hide_grapes2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));


    }

    /// <summary>
    /// Turns off both rat colliders once the pair is found, so neither rat cover can be tapped and
    /// counted again.
    /// </summary>
    private void buttons_offrat()
    {
        GameObject.Find("hide_rat1").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("hide_rat2").GetComponent<BoxCollider>().enabled = false;
    }
    /// <summary>
    /// Does the same as buttons_offrat for the grapes covers.
    /// </summary>
    private void buttons_offgrapes()
    {
        GameObject.Find("hide_grapes1").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("hide_grapes2").GetComponent<BoxCollider>().enabled = false;
    }
    /// <summary>
    /// Does the same as buttons_offrat for the berry covers.
    /// </summary>
    private void buttons_offberry()
    {
        GameObject.Find("hide_berry1").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("hide_berry2").GetComponent<BoxCollider>().enabled = false;
    }




    /// <summary>
    /// The counter rises before main_func, so its checks already include this tap. The cover is
    /// shrunk only after main_func has run.
    /// </summary>
    void hide_rat1()
    {
        GameManager.Instance.counter_rat++;
        main_func();

        // Only this card increments counter_drum. The other five handlers do not. The two-pair
        // board sets it back to 0 when it starts.
        GameManager.Instance.counter_drum++;
        GameObject.Find("hit_parts").transform.position = GameObject.Find("hide_rat1").transform.position;
        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();
        // Scaling the cover to zero reveals the picture. The collider goes off, so the same cover
        // cannot be counted twice; wrong_match turns it back on.
        GameObject.Find("hide_rat1").GetComponent<BoxCollider>().enabled = false;
        iTween.ScaleTo(GameObject.Find("hide_rat1"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
    }
    /// <summary>
    /// Follows the same steps as hide_rat1 except for counter_drum. The collider goes off before
    /// the effects instead of after, all within the same call.
    /// </summary>
    void hide_rat2()
    {
        GameManager.Instance.counter_rat++;
        main_func();

        GameObject.Find("hide_rat2").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("hit_parts").transform.position = GameObject.Find("hide_rat2").transform.position;
        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(GameObject.Find("hide_rat2"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
    }




    /// <summary>
    /// The grapes and berry handlers repeat hide_rat2's steps for their own counter and cover.
    /// </summary>
    void hide_grapes1()
    {
        GameManager.Instance.counter_grapes++;
        main_func();

        GameObject.Find("hide_grapes1").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("hit_parts").transform.position = GameObject.Find("hide_grapes1").transform.position;
        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(GameObject.Find("hide_grapes1"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
    }
    void hide_grapes2()
    {
        GameManager.Instance.counter_grapes++;
        main_func();

        GameObject.Find("hide_grapes2").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("hit_parts").transform.position = GameObject.Find("hide_grapes2").transform.position;
        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(GameObject.Find("hide_grapes2"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
    }




    void hide_berry1()
    {
  #region hide_berry1
        GameManager.Instance.counter_berry++;
        main_func();

        GameObject.Find("hide_berry1").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("hit_parts").transform.position = GameObject.Find("hide_berry1").transform.position;
        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(GameObject.Find("hide_berry1"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        #endregion
    }
    void hide_berry2()
    {
        GameManager.Instance.counter_berry++;
        main_func();

        GameObject.Find("hide_berry2").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("hit_parts").transform.position = GameObject.Find("hide_berry2").transform.position;
        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(GameObject.Find("hide_berry2"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
    }







    /// <summary>
    /// Grows part_1 and part_2 to full size over one second. After 3 s it moves part_1 to y = -2.23
    /// and, half a second later, part_2 to y = 2.23. After another 3 s both return to y = 0 in the
    /// same staggered order. One cycle takes 3 + 0.5 + 3 + 0.5 + 3 = 10 s.
    /// </summary>
    IEnumerator rotateObjects()
    {
        iTween.ScaleTo(GameObject.Find("part_1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        iTween.ScaleTo(GameObject.Find("part_2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        yield return new WaitForSeconds(3);

        iTween.MoveTo(GameObject.Find("part_1"), iTween.Hash("y", -2.23f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("part_2"), iTween.Hash("y", 2.23f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        yield return new WaitForSeconds(3);
        iTween.MoveTo(GameObject.Find("part_1"), iTween.Hash("y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("part_2"), iTween.Hash("y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        yield return new WaitForSeconds(3);
        // Starting a fresh coroutine repeats the cycle for as long as this component runs. The
        // current coroutine ends right after, so only one copy is active at a time.
        StartCoroutine(rotateObjects());    
    }


    /// <summary>
    /// Example trace: rat1 and rat2 give rat 2, berry1 gives berry 1, and grapes1 gives grapes 1.
    /// On that last tap the rat check passes. The same tap also meets grapes 1 with berry 1, which
    /// starts wrong_match to re-cover the berry and grape cards and zero their counters.
    /// </summary>
    void main_func()
    {
        #region rats,berry,grapes 
        // main_func runs after the tapped card is counted. A pair at 2 is recognized once one
        // card of each other kind is showing too: the matched pair then loses its colliders and
        // sprites, and the other covers scale back to 1.
        if (GameManager.Instance.counter_rat == 2 && GameManager.Instance.counter_berry == 1 && GameManager.Instance.counter_grapes == 1)
        {

            Debug.Log("found drum ");
            buttons_offrat();
            sprites_offrat();

            iTween.ScaleTo(GameObject.Find("hide_berry1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
            iTween.ScaleTo(GameObject.Find("hide_berry2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));

            iTween.ScaleTo(GameObject.Find("hide_grapes1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
            iTween.ScaleTo(GameObject.Find("hide_grapes2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        }

        // Grapes found: these steps match the rat case, turning off the grapes covers and growing
        // the rat and berry covers back to 1.
        if (GameManager.Instance.counter_grapes == 2 && GameManager.Instance.counter_rat == 1 && GameManager.Instance.counter_berry == 1)
        {
            buttons_offgrapes();
            sprites_offgrapes();


            iTween.ScaleTo(GameObject.Find("hide_rat1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
            iTween.ScaleTo(GameObject.Find("hide_rat2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));

            iTween.ScaleTo(GameObject.Find("hide_berry1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
            iTween.ScaleTo(GameObject.Find("hide_berry2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        }


        // Berry found: these steps turn off the berry covers and grow the rat and grapes covers
        // back to 1.
        if  (GameManager.Instance.counter_berry == 2 && GameManager.Instance.counter_rat == 1 &&  GameManager.Instance.counter_grapes == 1)
        {
            buttons_offberry();
            sprites_offberry();

            iTween.ScaleTo(GameObject.Find("hide_rat1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
            iTween.ScaleTo(GameObject.Find("hide_rat2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));


            iTween.ScaleTo(GameObject.Find("hide_grapes1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
            iTween.ScaleTo(GameObject.Find("hide_grapes2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
        }
        #endregion
        #region no match
        #region counter_rat=1
        // The mismatch checks read the counters with the current tap. One rat plus one grape, one
        // grape plus one berry, or one rat plus one berry uncovered resets the counters of the
        // kinds not found yet after one second and re-covers every card.
        if (GameManager.Instance.counter_rat == 1 && GameManager.Instance.counter_grapes == 1)
        {
            StartCoroutine(wrong_match());
            Debug.Log("i am here man .....");
        }
        // Each check that holds starts its own wrong_match. With rat, berry and grapes all at 1,
        // one tap starts three of them.
        if (GameManager.Instance.counter_rat == 1 && GameManager.Instance.counter_berry == 1)
        {
            StartCoroutine(wrong_match());
        }
        #endregion
        #region counter_grapes=1
        if (GameManager.Instance.counter_grapes == 1 && GameManager.Instance.counter_berry == 1)
        {
            StartCoroutine(wrong_match());
        }
        #endregion
        #endregion
    }

       /// <summary>
       /// Opening scales home, rate and replay to 0.75 in that order, 0.7 s apart, and closing
       /// shrinks them to 0 in reverse order. The settings collider is off during the run, so a tap
       /// mid-animation can't start an overlapping one.
       /// </summary>
       IEnumerator settings()
    {
        if(!flag_btn)
        {
            flag_btn = true;
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;
            iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x", 0.75f, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.7f);
            iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", 0.75f, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.7f);
            iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", 0.75f, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;

        }
        else if (flag_btn)
        {
            flag_btn = false;
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;
            iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.7f);
            iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.7f);
            iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
        }
        
    }
    /// <summary>
    /// Opens a fixed store search address with Application.OpenURL; this scene stays loaded.
    /// </summary>
    void rate_us()
    {
        Application.OpenURL("https://play.google.com/store/search?q=alsanex&c=apps&hl=en");
    }

    /// <summary>
    /// Loads the selection scene, then calls DorbeVan.ShowUnityAd. LoadScene finishes on the next
    /// frame, so that call still runs before this scene is replaced.
    /// </summary>
    void replay()
    {
        SceneManager.LoadScene("selection_scene");
        DorbeVan.ShowUnityAd();
    }
    /// <summary>
    /// Loads 1_Scene and destroys the bg_sound object. The lookup still finds it in this scene
    /// because the scene switch takes effect on the next frame.
    /// </summary>
    void home()
    {
        SceneManager.LoadScene("1_Scene");
        Destroy(GameObject.Find("bg_sound"));
    }
}
