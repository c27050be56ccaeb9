/*
 * Removes four sticks with the picker tool. When a picker-tagged collider touches a stick, the
 * stick snaps the tool's parent onto itself, plays the pull animation for 1.1 s, lets itself fall
 * under gravity and replaces the tool with a fresh draggable copy. After four sticks,
 * on_sticksRemoved sends the tool off, re-enables the tube button and activates the four
 * injury_obj children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on each splinter. The static counter counts removed splinters across all of them and
/// survives scene reloads, so Start sets it back to 0 for each visit.
/// </summary>
public class picker_collider : MonoBehaviour {

    static int  counter = 0;
    private GameObject  ob;

	// Use this for initialization
	void Start () {
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {

        // Every stick polls the shared counter. The first Update to see 4 resets it, so
        // on_sticksRemoved starts once.
        if (counter == 4)
        {
            counter = 0;
            StartCoroutine(on_sticksRemoved());
        }
	}

    IEnumerator on_sticksRemoved()
    {
        // Each removal copies the tool and destroys the original, adding one "(Clone)" to its
        // name, so four removals give the four suffixes this lookup needs.
        iTween.MoveTo(GameObject.Find("picker_tone(Clone)(Clone)(Clone)(Clone)"), iTween.Hash("position", GameObject.Find("off_scene").transform.position, "time", 1.0f));
        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(.5f);
        GameObject.Find("tube").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("tube").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(.5f);
        // The first four children of injury_obj must exist, or GetChild throws.
        GameObject.Find("injury_obj").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("injury_obj").transform.GetChild(1).gameObject.SetActive(true);
        GameObject.Find("injury_obj").transform.GetChild(2).gameObject.SetActive(true);
        GameObject.Find("injury_obj").transform.GetChild(3).gameObject.SetActive(true);



    }

    IEnumerator OnTriggerEnter(Collider coll)
    {
        if (gameObject.transform.tag == "stick" && coll.gameObject.tag == "picker")
        {
            Debug.Log(counter);
            // Disabling the stick's collider first means a second picker contact can't restart the
            // sequence on this stick.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(coll.gameObject.transform.parent.gameObject.GetComponent<Drag>());
            coll.gameObject.transform.parent.position = gameObject.transform.GetChild(0).gameObject.transform.position;
            coll.gameObject.transform.parent.gameObject.GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1.1f);
            coll.gameObject.transform.parent.gameObject.GetComponent<Animator>().Rebind();
            coll.gameObject.transform.parent.gameObject.GetComponent<Animator>().enabled = false;

            // Turning on gravity for this stick's Rigidbody lets it drop away once the pull
            // animation ends.
            gameObject.GetComponent<Rigidbody>().useGravity = true;
            yield return new WaitForSeconds(.2f);
            // The copy is taken after the animator was reset and disabled, and it gets a fresh
            // Drag once the original is destroyed.
            ob = Instantiate(coll.gameObject.transform.parent.gameObject, coll.gameObject.transform.parent.gameObject.transform.position, Quaternion.identity);
            counter++;
            yield return new WaitForSeconds(.05f);
            Destroy(coll.gameObject.transform.parent.gameObject);
            ob.AddComponent<Drag>();
            

        }
      
    }
}
