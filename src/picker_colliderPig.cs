/*
 * Each stick-tagged object with this component waits for a collider tagged picker. When one
 * arrives it holds the picker on the stick while the picker's Animator plays, drops the stick
 * under gravity, swaps the picker for a fresh draggable clone and bumps the shared counter. Every
 * copy's Update polls that counter. The first copy to see 4 resets it and runs on_sticksRemoved,
 * which sends the picker away, enables the tube button and reveals four injury children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class picker_colliderPig : MonoBehaviour
{
    /// <summary>
    /// Shared by every stick instance, so four stick removals across all sticks trigger the finish
    /// step once; it is reset to 0 there so it can fire again, and in Start, since it survives scene
    /// reloads.
    /// </summary>
    static int counter = 0;

    GameObject ob;

    void Start()
    {
        counter = 0;
    }

    


    void Update()
    {
        if(counter == 4)
        {
            counter = 0;

        	StartCoroutine(on_sticksRemoved());
        }   
        

    }


    private IEnumerator on_sticksRemoved()
    {

        // Instantiate appends (Clone) to a copy's name. After four stick removals the picker_tone
        // object has been cloned four times and carries four suffixes, which this Find relies on.
        iTween.MoveTo(GameObject.Find("picker_tone(Clone)(Clone)(Clone)(Clone)"),iTween.Hash("position",GameObject.Find("off_scene").transform.position,"time",1f)); 

        GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
        GameObject.Find("coming").GetComponent<AudioSource>().Play();

        

        yield return new WaitForSeconds(0.5f);


        GameObject.Find("tube").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("tube").GetComponent<Animator>().enabled = true;

        yield return new WaitForSeconds(0.5f);
       
    	GameObject.Find("injury_obj").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("injury_obj").transform.GetChild(1).gameObject.SetActive(true);
        GameObject.Find("injury_obj").transform.GetChild(2).gameObject.SetActive(true);
        GameObject.Find("injury_obj").transform.GetChild(3).gameObject.SetActive(true);
    }


    private IEnumerator OnTriggerEnter(Collider coll)
    {
    	if(transform.gameObject.transform.tag == "stick")
    	{
            if(coll.gameObject.tag == "picker")
            {
                Debug.Log(counter);
               

                // Turning off the stick's own collider first keeps a later picker contact from
                // counting the same stick twice.
                GetComponent<BoxCollider>().enabled = false;

                Destroy(coll.gameObject.transform.parent.gameObject.GetComponent<Drag>());

                // The picker loses its Drag first, so the user can't pull it off while it sits at
                // the stick's first child.
                coll.gameObject.transform.parent.position = transform.gameObject.transform.GetChild(0).gameObject.transform.position;

                coll.gameObject.transform.parent.gameObject.GetComponent<Animator>().enabled = true;
                

                yield return new WaitForSeconds(1.1f);

                // Rebind returns the animator to its default pose before it is disabled, so the
                // clone made below starts from rest.
                coll.gameObject.transform.parent.gameObject.GetComponent<Animator>().Rebind();

                coll.gameObject.transform.parent.gameObject.GetComponent<Animator>().enabled = false;
                transform.gameObject.GetComponent<Rigidbody>().useGravity = true;


                yield return new WaitForSeconds(0.2f);

                // The clone exists before the original is destroyed, so a picker is always on
                // screen. The counter rises before the 0.05 s wait, and the clone gets its Drag
                // only once the original is gone.
                ob = Instantiate(coll.gameObject.transform.parent.gameObject , coll.gameObject.transform.parent.gameObject.transform.position, Quaternion.identity);

                
                counter++;

                yield return new WaitForSeconds(0.05f);

                Destroy(coll.gameObject.transform.parent.gameObject);

                ob.AddComponent<Drag>();
               
            }

    	}

    }
    
}
