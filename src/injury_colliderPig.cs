/*
 * Handles the tube tool on four wound spots for the pig scene, working like the cow version. Each
 * spot reacts when the tool's collider_past child enters: it locks itself, plays the tool's
 * animations, reveals its own second child, then replaces the tool with a fresh draggable copy and
 * counts the placement in a shared static. After the fourth placement, a single Update sends the
 * tool off and swaps the past sprites for the injury animations, here after a 2 s pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class injury_colliderPig : MonoBehaviour {
    /// <summary>
    /// Shared by all instances of this class and kept across scene reloads, so Start sets it back
    /// to 0 for each visit.
    /// </summary>
    static int past_counter = 0;
    public GameObject ob;

	// Use this for initialization
	void Start () {
		past_counter = 0;
	}
	
	// Update is called once per frame
	void Update () {

        // All spots share this counter. Whichever Update first reads 4 resets it, so later spots
        // see 0 and on_tubeExit starts only once.
        if (past_counter == 4)
        {
            past_counter = 0;
            StartCoroutine(on_tubeExit());
        }
	}

    IEnumerator on_tubeExit()
    {
        // The name lookup expects four "(Clone)" suffixes, because each of the four placements
        // copies the tool once and destroys the previous one.
        iTween.MoveTo(GameObject.Find("tube_obj(Clone)(Clone)(Clone)(Clone)"), iTween.Hash("position", GameObject.Find("off_scene").transform.position, "time", 1.0f));
        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();
        GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
        // The two consecutive waits give a 2 s pause before the past sprites are hidden.
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        GameObject.Find("past_1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("past_2").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("past_3").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("past_4").GetComponent<SpriteRenderer>().enabled = false;

        GameObject.Find("injury_1").GetComponent<Animator>().enabled = true;
        GameObject.Find("injury_2").GetComponent<Animator>().enabled = true;
        GameObject.Find("injury_3").GetComponent<Animator>().enabled = true;
        GameObject.Find("injury_4").GetComponent<Animator>().enabled = true;

    }

    IEnumerator OnTriggerEnter(Collider coll)
    {
        Debug.Log("i am hereeee");
        if (gameObject.transform.tag == "injury_tag" && coll.gameObject.name == "collider_past")
        {
            Debug.Log("happened");
            // The spot's own collider is turned off at once, so the tool can't retrigger it while
            // the 1.7 s animation runs.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(coll.gameObject.transform.parent.gameObject.GetComponent<Drag>());
            // The tool's second child is placed on this spot's first child, and both tool
            // animators then play from there.
            coll.gameObject.transform.parent.gameObject.transform.GetChild(1).transform.position = gameObject.transform.GetChild(0).gameObject.transform.position;
            coll.gameObject.transform.parent.gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = true;
            coll.gameObject.transform.parent.gameObject.transform.GetChild(1).GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1.7f);
            gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
            coll.gameObject.transform.parent.gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = false;
            coll.gameObject.transform.parent.gameObject.transform.GetChild(1).GetComponent<Animator>().enabled = false;
            // Rebind resets both animators after they are disabled, so the copy taken 0.2 s later
            // holds the reset pose.
            coll.gameObject.transform.parent.gameObject.transform.GetChild(0).GetComponent<Animator>().Rebind();
            coll.gameObject.transform.parent.gameObject.transform.GetChild(1).GetComponent<Animator>().Rebind();
            yield return new WaitForSeconds(.2f);
            // ob keeps the most recent copy. It gets a new Drag after the original is destroyed,
            // since the original's Drag was removed when placement began.
            ob = Instantiate(coll.gameObject.transform.parent.gameObject, coll.gameObject.transform.parent.gameObject.transform.position, Quaternion.identity);
            past_counter++;
            yield return new WaitForSeconds(.05f);
            Destroy(coll.gameObject.transform.parent.gameObject);
            ob.AddComponent<Drag>();


        }

    }
}
