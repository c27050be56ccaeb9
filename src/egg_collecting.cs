/*
 * Runs the egg-collecting scene. On start it sets a duck and three birds looping along named
 * iTween paths. Each frame it polls the shared Drag_Latest.counter_objects count, and when that
 * count reaches five it plays the stars particles and the gudjob audio. A settings coroutine opens
 * and closes a three-button menu, and the other methods load the selection scene, open a store
 * page or return home.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class egg_collecting : MonoBehaviour
{
    
    

    // Use this for initialization

    void Start ()
    {

        // The duck takes 50 s per lap of New Path 8, and with the loop type set it keeps
        // repeating.
        iTween.MoveTo(GameObject.Find("duck (1)"), iTween.Hash("path", iTweenPath.GetPath("New Path 8"), "time", 50f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        StartCoroutine(enter_bird());
    }

    private bool flag_btn;
    
    // Update is called once per frame
    void Update ()
    {

        Debug.Log(Drag_Latest.counter_objects);

        // The shared count is reset to 0 before on_complete starts. The next frame then sees 0, so
        // the celebration starts once for each batch of five.
        if(Drag_Latest.counter_objects == 5)
        {
            Drag_Latest.counter_objects = 0;
            StartCoroutine(on_complete());
        }
        
        

    }

    private IEnumerator on_complete()
    {
        yield return new WaitForSeconds(1f);

        GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
        GameObject.Find("gudjob").GetComponent<AudioSource>().Play();

      
    }

    private IEnumerator enter_bird()
    {

        // The three birds start 1 s apart and lap in 7, 8 and 10 s, so they spread out rather than
        // moving together.
        iTween.MoveTo(GameObject.Find("brown_bird"),iTween.Hash("path",iTweenPath.GetPath("New Path 1"),"time",7f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));

        yield return new WaitForSeconds(1f);

        iTween.MoveTo(GameObject.Find("brown_bird_2"),iTween.Hash("path",iTweenPath.GetPath("New Path 2"),"time",8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));

        yield return new WaitForSeconds(1f);

        iTween.MoveTo(GameObject.Find("brown_bird_3"),iTween.Hash("path",iTweenPath.GetPath("New Path 3"),"time",10f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));

    }

    /// <summary>
    /// A call opens the menu when flag_btn is false and closes it when true. Opening scales home,
    /// rate and replay to 0.75 in that order, 0.7 s apart; closing scales them to 0 in reverse
    /// order. The settings collider stays off for the roughly 1.4 s of staggering, so a tap
    /// mid-animation can't start an overlapping run.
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
        SceneManager.LoadScene("selection_scene");
        DorbeVan.ShowUnityAd();
    }

    private void home()
    {
        SceneManager.LoadScene("1_Scene");
        // LoadScene completes on the next frame, so this Find still runs against the current
        // objects before the switch.
        Destroy(GameObject.Find("bg_sound"));

    }
}
