/*
 * Runs the fishing scene, and which part runs depends on the object this script is on, since each
 * instance has its own flags and counter. On start, three birds begin looping along named iTween
 * paths, one second apart. Fish are caught through trigger contacts: a fish touching the picker
 * hands its sprite to the picker, and the picker's collider reaching the bucket places that sprite
 * in the bucket and counts it. Update watches the count and, on the fifth fish, plays the cheer
 * sound and star particles. Coroutines also toggle the fishing-line roller and a settings menu of
 * three buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using torvatro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class fishing_scene : MonoBehaviour
{
    public bool flag_roller;
    /// <summary>
    /// Fish placed in the bucket so far; it is read in Update and written in OnTriggerEnter on the
    /// same instance.
    /// </summary>
    int counter_bucket = 0;
    bool flag_btn;
    void Start()
    {
        StartCoroutine(enter_bird());
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame; resetting to zero before starting the coroutine makes it fire once
        // per fifth fish rather than every frame.
        if (counter_bucket == 5)
        {
            counter_bucket = 0;
            StartCoroutine(on_complete());
        }
    }
    IEnumerator on_complete()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("gudjob").GetComponent<AudioSource>().Play();
        GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
    }
    /// <summary>
    /// The waits stagger the bird starts: bird 2 begins one second after bird 1, and bird 3 one
    /// second later, each with its own loop time.
    /// </summary>
    IEnumerator enter_bird()
    {

        iTween.MoveTo(GameObject.Find("brown_bird"), iTween.Hash(
            "path", iTweenPath.GetPath("New Path 1"),
             "time", 7f,
             "easetype", iTween.EaseType.linear,
             "looptype", iTween.LoopType.loop
             ));

        yield return new WaitForSeconds(1);
        iTween.MoveTo(GameObject.Find("brown_bird_2"), iTween.Hash(
"path", iTweenPath.GetPath("New Path 2"),
    "time", 8f,
    "easetype", iTween.EaseType.linear,
    "looptype", iTween.LoopType.loop
    ));
        yield return new WaitForSeconds(1);

        iTween.MoveTo(GameObject.Find("brown_bird_3"), iTween.Hash(
"path", iTweenPath.GetPath("New Path 3"),  
"time", 10f,
"easetype", iTween.EaseType.linear,
"looptype", iTween.LoopType.loop
));
    }
    /// <summary>
    /// Toggles the line between wound up and let down; flag_roller records which state the last run
    /// ended in.
    /// </summary>
    IEnumerator string_roll()
    {
        if (!flag_roller)
        {
            // The roller's collider stays off for the two-second animation, so a second click
            // cannot start an overlapping run.
            GameObject.Find("roller").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("string").GetComponent<Animator>().enabled = true;
            iTween.RotateTo(GameObject.Find("roller"), iTween.Hash("z", 130f, "time", 2f, "easetype", iTween.EaseType.linear));
            // Rebind resets the Animator so the string animation starts from its first frame.
            GameObject.Find("string").GetComponent<Animator>().Rebind();
            Debug.Log("roll up");
            yield return new WaitForSeconds(2);
            GameObject.Find("string").GetComponent<Animator>().enabled = false;
            GameObject.Find("roller").GetComponent<BoxCollider>().enabled = true;
            flag_roller = true;
        }
        else if (flag_roller)
        {
            // The let-down branch turns the roller back to z 0 and plays the reverse_string state
            // instead of the default one.
            GameObject.Find("roller").GetComponent<BoxCollider>().enabled = false;
            iTween.RotateTo(GameObject.Find("roller"), iTween.Hash("z", 0f, "time", 2f, "easetype", iTween.EaseType.linear));
            GameObject.Find("string").GetComponent<Animator>().Rebind();
            Debug.Log("roll down");
            GameObject.Find("string").GetComponent<Animator>().enabled = true;
            GameObject.Find("string").GetComponent<Animator>().Play("reverse_string");
            yield return new WaitForSeconds(2);
            GameObject.Find("string").GetComponent<Animator>().enabled = false;
            GameObject.Find("roller").GetComponent<BoxCollider>().enabled = true;
            flag_roller = false;
        }
    }
    IEnumerator string_reverse()
    {
        // roller_reverse's collider is off while the string winds back, and on again at the end.
        GameObject.Find("roller_reverse").GetComponent<BoxCollider>().enabled = false;
        iTween.RotateTo(GameObject.Find("roller"), iTween.Hash("z", 0f, "time", 2f, "easetype", iTween.EaseType.linear));
        Debug.Log("roll down");
        GameObject.Find("string").GetComponent<Animator>().enabled = true;
        GameObject.Find("string").GetComponent<Animator>().Play("reverse_string");
        yield return new WaitForSeconds(2);
        GameObject.Find("string").GetComponent<Animator>().enabled = false;
        // Rebind after disabling leaves the Animator at its initial state for the next wind.
        GameObject.Find("string").GetComponent<Animator>().Rebind();
        GameObject.Find("roller_reverse").GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which lets the bucket branch wait
    /// before moving away.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider coll)
    {
        // Fish branch: runs on a fish tagged fish_catch when the picker touches it.
        if (gameObject.transform.tag == "fish_catch" && coll.gameObject.name == "picker")
        {
            // Both colliders go off so the same fish cannot be picked twice, and only
            // bucket_collider is armed to receive it.
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("bucket_collider").GetComponent<BoxCollider>().enabled = true;
            // The picker's first child shows the caught fish while the fish's own sprite is
            // hidden.
            coll.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GetComponent<SpriteRenderer>().sprite;
            GetComponent<SpriteRenderer>().enabled = false;
            // Slides the bucket in to x = -3.95 over one second, where the picker can reach it.
            iTween.MoveTo(GameObject.Find("bucket_fish"), iTween.Hash("x", -3.95f, "time", 1f));
        }
        // Bucket branch: runs on bucket_fish when it meets bucket_collider.
        if (gameObject.transform.name == "bucket_fish" && coll.gameObject.name == "bucket_collider")
        {
            counter_bucket++;
            Debug.Log("i am " + counter_bucket);
            // Re-arming the picker and disarming bucket_collider counts each catch only once and
            // lets the next fish be picked.
            GameObject.Find("picker").GetComponent<BoxCollider>().enabled = true;
            coll.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("hit_parts").transform.position = gameObject.transform.position;
            GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
            GameObject.Find("coming").GetComponent<AudioSource>().Play();
            Debug.Log("happenedddddddddddddd");
            // The count picks the bucket child that shows the fish, e.g. the third catch sets
            // counter_bucket to 3 and fills child 3; counts run from 1 to 5, so child 0 is never
            // filled here.
            gameObject.transform.GetChild(counter_bucket).GetComponent<SpriteRenderer>().sprite = coll.gameObject.transform.parent.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
            gameObject.transform.GetChild(counter_bucket).GetComponent<SpriteRenderer>().enabled = true;
            // Clearing the picker's child sprite empties the picker for the next catch.
            coll.gameObject.transform.parent.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
            // After half a second the bucket slides back out to x = -7.
            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(GameObject.Find("bucket_fish"), iTween.Hash("x", -7f, "time", 1f));

        }
    }

    IEnumerator settings()
    {
        // Opening scales home, rate and replay to 0.75 in that order, 0.7 s apart; closing shrinks
        // them to 0 in reverse order.
        if (!flag_btn)
        {
            flag_btn = true;
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;
            iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x", .75f, "y", .75f,
             "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(.7f);
            iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", .75f, "y", .75f,
             "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(.7f);
            iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", .75f, "y", .75f,
             "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            // The settings collider is re-enabled as soon as the last tween starts, without
            // waiting for it to end.
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
        }
        else if (flag_btn)
        {
            flag_btn = false;
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;
            iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", 0f, "y", 0f,
                      "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(.7f);
            iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", 0f, "y", 0f,
             "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(.7f);
            iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x", 0f, "y", 0f,
             "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
            GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
        }
    }
    void rate_us()
    {
        Application.OpenURL("https://play.google.com/store/search?q=alsanex&c=apps&hl=en");
    }
    void replay()
    {

        // SceneManager.LoadScene finishes loading in a later frame, so the call after it still
        // runs in this scene.
        SceneManager.LoadScene("selection_scene");
        DorbeVan.ShowUnityAd();
    }
    void home()
    {
        SceneManager.LoadScene("1_Scene");
        // Find still sees objects of the current scene here, since the load of 1_Scene completes
        // later.
        Destroy(GameObject.Find("bg_sound"));


    }
}
