/*
 * Handles placing the tube tool on four wound spots. The script sits on each spot. When the tool's
 * collider_past child enters, the spot disables its own collider, plays the tool's animations for
 * 1.7 s, shows its own second child, then swaps the tool for a fresh draggable copy and bumps the
 * shared counter. Once four spots are done, one instance's Update sends the tool away, hides the
 * past_1 to past_4 sprites and starts the injury_1 to injury_4 animators.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class injury_collider : MonoBehaviour {

    /// <summary>
    /// Static fields survive scene reloads, so Start sets it back to 0 for each visit.
    /// </summary>
    static int past_counter = 0;
    public GameObject ob;

	// Use this for initialization
	void Start () {
		past_counter = 0;
	}
	
	// Update is called once per frame
	void Update () {

        // Every spot polls the shared counter. The first Update to see 4 resets it to 0, so the
        // others read 0 in that frame and only one coroutine starts.
        if (past_counter == 4)
        {
            past_counter = 0;
            StartCoroutine(on_tubeExit());
        }
	}

    IEnumerator on_tubeExit()
    {
        // Each placement instantiates the tool and destroys the original, and Unity appends
        // "(Clone)" to every copy's name. After four placements the tool carries exactly four
        // suffixes, and this lookup depends on that count.
        iTween.MoveTo(GameObject.Find("tube_obj(Clone)(Clone)(Clone)(Clone)"), iTween.Hash("position", GameObject.Find("off_scene").transform.position, "time", 1.0f));
        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();
        GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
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
            // Disabling this spot's collider first keeps a second contact from running the
            // sequence twice on the same spot.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(coll.gameObject.transform.parent.gameObject.GetComponent<Drag>());
            // The tool's second child snaps onto this spot's first child before both tool
            // animators play.
            coll.gameObject.transform.parent.gameObject.transform.GetChild(1).transform.position = gameObject.transform.GetChild(0).gameObject.transform.position;
            coll.gameObject.transform.parent.gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = true;
            coll.gameObject.transform.parent.gameObject.transform.GetChild(1).GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1.7f);
            gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
            coll.gameObject.transform.parent.gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = false;
            coll.gameObject.transform.parent.gameObject.transform.GetChild(1).GetComponent<Animator>().enabled = false;
            // Rebind returns both animators to their default pose, so the copy made below starts
            // from that pose.
            coll.gameObject.transform.parent.gameObject.transform.GetChild(0).GetComponent<Animator>().Rebind();
            coll.gameObject.transform.parent.gameObject.transform.GetChild(1).GetComponent<Animator>().Rebind();
            yield return new WaitForSeconds(.2f);
            // The copy is made before the original is destroyed. The original's Drag was already
            // removed, so the copy needs the fresh Drag added below.
            ob = Instantiate(coll.gameObject.transform.parent.gameObject, coll.gameObject.transform.parent.gameObject.transform.position, Quaternion.identity);
            past_counter++;
            yield return new WaitForSeconds(.05f);
            Destroy(coll.gameObject.transform.parent.gameObject);
            ob.AddComponent<Drag>();
           
            
        }

    }
}
