/*
 * Runs one feeding scene: on start it sets the sky birds looping along their paths, randomly picks
 * what the animal wants, and shows that choice in a thought bubble while enabling only the
 * matching collider to drag or tap. Buttons reset the shared fill_amount in GameManager and switch
 * scenes, and a settings toggle animates a small pop-out menu of home, rate and replay. The chosen
 * item is kept in GameManager.Instance.fruit_wanted, so other scripts in the scene read the same
 * value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using torvatro;
using Irfanni;
using UnityEngine.UI;
using DG.Tweening;
using TouchScript.Gestures;

public class wash_5 : MonoBehaviour {

    /// <summary>
    /// Indexed directly by the random choice 0 to 5, so it must hold at least six sprites, and
    /// entry 2 is the water picture.
    /// </summary>
    public Sprite[] eats;

    public GameObject pony;
    public GameObject drink_pony;
    public GameObject drink_pony2;



    int app_count = 1;
    bool flag_btn;
    bool is_Again;
    GameObject ob;
    GameObject ob1;


    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so fruit_wanted is 0 to 5 and every
    /// branch below can be taken. The think animation is switched off and its Animator rebound
    /// first, so enabling it again in a branch restarts it from the beginning. For example, a roll
    /// of 3 enables the collider on the second child of "b3" and shows eats[3] in the bubble.
    /// </summary>
    void Start()
    {
        StartCoroutine(enter_bird());
        Camera.main.aspect = 1.5f;
        GameManager.Instance.fruit_wanted = Random.Range(0, 6);
        Config._Animation_Enable("think", false);
        GameObject.Find("think").GetComponent<Animator>().Rebind();

        if (GameManager.Instance.fruit_wanted == 0)
        {
            Config._Box_Collider_Enable(GameObject.Find("basket1").transform.GetChild(1).gameObject, true);
            Config._Change_Sprite("eat2", GameObject.Find("GameObject").GetComponent<wash_5>().eats[0]);
            Config._Animation_Enable("think", true);
            Debug.Log("i need eat1");
        }
        else if (GameManager.Instance.fruit_wanted == 1)
        {
            Config._Box_Collider_Enable(GameObject.Find("basket2").transform.GetChild(1).gameObject, true);
            Config._Change_Sprite("eat2", GameObject.Find("GameObject").GetComponent<wash_5>().eats[1]);
            Config._Animation_Enable("think", true);
            Debug.Log("i need eat2");
        }
        else if (GameManager.Instance.fruit_wanted == 2)
        {
            Debug.Log("i want water");
            // Water is the one choice that needs two colliders, the bowl and the animal, instead
            // of one basket child.
            Config._Box_Collider_Enable("water_bowl", true);
            Config._Box_Collider_Enable("pony_collider", true);
            Config._Change_Sprite("eat2", GameObject.Find("GameObject").GetComponent<wash_5>().eats[2]);
            Config._Animation_Enable("think", true);
        }
        else if (GameManager.Instance.fruit_wanted == 3)
        {
            Debug.Log("i want Orange");
            Config._Box_Collider_Enable(GameObject.Find("b3").transform.GetChild(1).gameObject, true);
            Config._Change_Sprite("eat2", GameObject.Find("GameObject").GetComponent<wash_5>().eats[3]);
            Config._Animation_Enable("think", true);
        }
        else if (GameManager.Instance.fruit_wanted == 4)
        {
            Debug.Log("i want Orange");
            Config._Box_Collider_Enable(GameObject.Find("b2").transform.GetChild(1).gameObject, true);
            Config._Change_Sprite("eat2", GameObject.Find("GameObject").GetComponent<wash_5>().eats[4]);
            Config._Animation_Enable("think", true);
        }
        else if (GameManager.Instance.fruit_wanted == 5)
        {
            Debug.Log("i want Orange");
            Config._Box_Collider_Enable(GameObject.Find("b1").transform.GetChild(1).gameObject, true);
            Config._Change_Sprite("eat2", GameObject.Find("GameObject").GetComponent<wash_5>().eats[5]);
            Config._Animation_Enable("think", true);

        }


        // Water is left out here, so "apple1 (1)" keeps its current sprite when water is wanted.
        if (GameManager.Instance.fruit_wanted != 2)
        {
            Config._Change_Sprite("apple1 (1)", GameObject.Find("GameObject").GetComponent<wash_5>().eats[GameManager.Instance.fruit_wanted]);
        }


    }
    void Update()
    {

    }

    /// <summary>
    /// Resets fill_amount and disables the next button before loading, so a second press cannot
    /// start another load. A value of 2 goes to the decoration scene and any other value goes back
    /// to wash_4.
    /// </summary>
    void button(int i)
    {


        GameManager.Instance.fill_amount = 0;

        Config._Button_Enable("next_button", false);

        if (i == 2)
        {
            Application.LoadLevel("decoration_scene");
        }
        else
        {
            Application.LoadLevel("wash_4");
        }
        
    }

    /// <summary>
    /// Starts three birds one second apart so they do not move in step. With loop times of 7, 8 and
    /// 10 seconds they drift apart further over time.
    /// </summary>
    IEnumerator enter_bird()
    {
        iTween.MoveTo(GameObject.Find("brown_bird"), iTween.Hash("path", iTweenPath.GetPath("New Path 1"), "time", 7f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(GameObject.Find("brown_bird_2"), iTween.Hash("path", iTweenPath.GetPath("New Path 2"), "time", 8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(GameObject.Find("brown_bird_3"), iTween.Hash("path", iTweenPath.GetPath("New Path 3"), "time", 10f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }

    /// <summary>
    /// Picks a random self-eating animation. A roll of 5 calls the method again to draw a new
    /// value, so 5 never plays an animation itself, and its log line runs only after the nested
    /// call returns.
    /// </summary>
    public void Cow_Self_Eating()
    {
        GameManager.Instance.self_fruit_wanted = Random.Range(0, 6);
        if (GameManager.Instance.self_fruit_wanted == 0)
        {
            Config._Animation_Enable("s_apple", true);
        }
        else if (GameManager.Instance.self_fruit_wanted == 1)
        {
            Config._Animation_Enable("s_nashpati", true);
        }
        else if (GameManager.Instance.self_fruit_wanted == 2)
        {
            Config._Animation_Enable("s_orange", true);
        }
        else if (GameManager.Instance.self_fruit_wanted == 3)
        {
            Config._Animation_Enable("s_flower_1", true);
        }
        else if (GameManager.Instance.self_fruit_wanted == 4)
        {
            Config._Animation_Enable("s_flower_2", true);
        }
        else if (GameManager.Instance.self_fruit_wanted == 5)
        {
            Cow_Self_Eating();
            Debug.Log("i need water");

        }

    }

    /// <summary>
    /// Loads by build index rather than by name, and clears fill_amount so the next scene starts
    /// from zero.
    /// </summary>
    public void Next()
    {
        Config.Load_Scene(3);
        GameManager.Instance.fill_amount = 0;

    }

    public void Back()
    {
        Config.Load_Scene(2);
        GameManager.Instance.fill_amount = 0;

    }


    /// <summary>
    /// flag_btn records whether the menu is open, and each call flips it. The settings collider is
    /// off while the sequence runs, so a tap cannot start a second, overlapping run. Items open
    /// home, rate, replay and close in reverse order. The 0.7 second waits are longer than the 0.5
    /// second tweens, so each item finishes before the next one starts.
    /// </summary>
    IEnumerator settings()
    {

        if (flag_btn == false)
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
        else if (flag_btn == true)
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

    /// <summary>
    /// The ad call comes after the scene load request.
    /// </summary>
    void replay()
    {
        SceneManager.LoadScene("selection_scene");
        TeldetixAli.ShowUnityAd();

    }

    /// <summary>
    /// Destroying bg_sound stops that object's music when returning to the first scene.
    /// </summary>
    void home()
    {

        SceneManager.LoadScene("1_Scene");

        Destroy(GameObject.Find("bg_sound"));
    }
}
