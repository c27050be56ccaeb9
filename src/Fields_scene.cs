/*
 * Counts pieces tagged cutting_tag as they enter this object's trigger, marks each one with
 * particles and a sound, and then swaps its sprite for its first child's sprite. When the count
 * reaches 30, Update starts a one-time celebration that also takes the cutter out of play. Three
 * birds loop along paths from the start. A settings button shows or hides the home, rate and
 * replay buttons, whose handlers open a web page or load another scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Fields_scene : MonoBehaviour {
    private int cutting_counter;
    private bool flag_btn;
    /// <summary>
    /// Latches when the count reaches 30, so Update, which checks every frame, starts on_complete
    /// only once. Nothing resets the count while this scene runs.
    /// </summary>
    private bool completed;
	
	void Start () {
        StartCoroutine(enter_bird());
        
	}
	void Update () {
		
        if(cutting_counter==30 && !completed)
        {
            completed = true;
            StartCoroutine(on_complete());
        }
	}
    /// <summary>
    /// Waits 0.5 s, plays the stars particles and the good-job sound, then waits 0.5 s more. It
    /// then removes the cutter's Drag and BoxCollider, so the cutter can no longer be dragged or
    /// touch pieces, and tweens it to x = 8 over one second.
    /// </summary>
    IEnumerator on_complete()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
        GameObject.Find("gudjob").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Destroy(GameObject.Find("cutter").GetComponent<Drag>());
        Destroy(GameObject.Find("cutter").GetComponent<BoxCollider>());
        iTween.MoveTo(GameObject.Find("cutter"), iTween.Hash("x", 8f, "time", 1f, "easetype", iTween.EaseType.linear));
    }
    IEnumerator OnTriggerEnter(Collider coll)
    {
        // Only the object named collider counts, and only against objects tagged cutting_tag. Any
        // other contact does nothing.
        if (transform.gameObject.transform.name == "collider" && coll.gameObject.tag== "cutting_tag")
        {
            // The post-increment logs the old value. The 30th piece logs 29 and leaves the count
            // at 30, which Update picks up on a later frame.
            Debug.Log(cutting_counter++);
            GameObject.Find("cutter_parts").GetComponent<ParticleSystem>().Play();
            GameObject.Find("hit_parts").transform.position = coll.gameObject.transform.position;
            GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
            GameObject.Find("coming").GetComponent<AudioSource>().Play();
            // The piece's collider goes off at once, so re-entering it during the 0.5 s wait
            // does not count it again.
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            yield return new WaitForSeconds(0.5f);
            // Each piece needs a child at index 0 with a SpriteRenderer. That child's sprite is
            // shown in place of the piece's own sprite.
            coll.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("cutter_parts").GetComponent<ParticleSystem>().Stop();
            coll.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        }

    }
    /// <summary>
    /// Starts the three birds one second apart on looping linear paths of 7, 8 and 10 s, so they
    /// drift out of step with each other.
    /// </summary>
    IEnumerator enter_bird()
    {
        iTween.MoveTo(GameObject.Find("brown_bird"), iTween.Hash("path", iTweenPath.GetPath("New Path 1"), "time", 7f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        yield return new WaitForSeconds(1);
        iTween.MoveTo(GameObject.Find("brown_bird_2"), iTween.Hash("path", iTweenPath.GetPath("New Path 2"), "time", 8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        yield return new WaitForSeconds(1);
        iTween.MoveTo(GameObject.Find("brown_bird_3"), iTween.Hash("path", iTweenPath.GetPath("New Path 3"), "time", 10f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }
    IEnumerator settings()
    {
        if (!flag_btn)
        {
            flag_btn = true;
            // Each settings run flips flag_btn. It also keeps this collider off through about 1.4
            // s of staggered tweens, so a second tap can't start an overlapping run.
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
    void rate_us()
    {
        Application.OpenURL("https://play.google.com/store/search?q=alsanex&c=apps&hl=en");
    }

    void replay()
    {
        SceneManager.LoadScene("selection_scene");
        DorbeVan.ShowUnityAd();
    }
    void home()
    {
        SceneManager.LoadScene("1_Scene");
        Destroy(GameObject.Find("bg_sound"));
    }

}
