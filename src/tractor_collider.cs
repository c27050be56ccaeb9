/*
 * Runs a tractor mini-game scene. Start sends three birds around looping iTween paths.
 * OnTriggerEnter counts tire hits on objects tagged shake_object and shows effects for each hit.
 * When Update sees five hits it freezes the tractor, tires, background and tractor sound. The
 * settings menu and scene-change methods match the ones in farming_scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class tractor_collider : MonoBehaviour {

	/// <summary>
	/// Hits taken by the tire collider; Update reacts when it equals 5 and resets it.
	/// </summary>
	int counter_hit = 0;
	bool flag_btn = false;

	void Start(){
		StartCoroutine(enter_bird());
	}

	// Update is called once per frame
	void Update () {
		// After five hits, removing the Drag and BoxCollider components stops the player moving
		// the tractor, and pausing the tire and background tweens stops the scene's motion.
		if(counter_hit == 5){
			counter_hit = 0;
			Destroy(GameObject.Find("tractor (1)").GetComponent<Drag>());
			Destroy(GameObject.Find("tractor (1)").GetComponent<BoxCollider>());
			Destroy(GameObject.Find("tire1").GetComponent<Rotation_scriptOne>());
			Destroy(GameObject.Find("tire2").GetComponent<Rotation_scriptOne>());
			iTween.Pause(GameObject.Find("tire1"));
			iTween.Pause(GameObject.Find("tire2"));
			iTween.Pause(GameObject.Find("move_bg"));
			GameObject.Find("tracttor_sound").GetComponent<AudioSource>().Stop();
		}
	}


	/// <summary>
	/// The birds start one second apart on their own paths with loop times of 7, 8 and 10 seconds,
	/// so they stay out of step.
	/// </summary>
	IEnumerator enter_bird(){
		iTween.MoveTo(GameObject.Find("brown_bird"),iTween.Hash("path",iTweenPath.GetPath("New Path 1"),"time",7f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("brown_bird_2"),iTween.Hash("path",iTweenPath.GetPath("New Path 2"),"time",8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("brown_bird_3"),iTween.Hash("path",iTweenPath.GetPath("New Path 3"),"time",10f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}


	/// <summary>
	/// Unity runs this handler as a coroutine because it returns IEnumerator; it reacts only on the
	/// object named collider_tire.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider coll){
		if(transform.gameObject.transform.name == "collider_tire"){
			if(coll.gameObject.tag == "shake_object"){
				// The post-increment logs the old value and raises the count: the first hit logs 0
				// and leaves counter_hit at 1.
				Debug.Log("triggeredddddddddddddd" + counter_hit++);
				GameObject.Find("hit_parts").transform.position = coll.gameObject.transform.position;
				GameObject.Find("hit_parts").GetComponent<ParticleSystem>().Play();
				GameObject.Find("hitsound").GetComponent<AudioSource>().Play();
				iTween.ShakePosition(GameObject.Find("tractpr_scene"),iTween.Hash("x",-0.1f,"y",0.1f,"time",0.5f,"easetype",iTween.EaseType.easeInBounce));
				// The scaled child uses the already-raised count, so hits one to five scale
				// life_line children 1 to 5. life_line needs at least six children, or GetChild
				// fails on the fifth hit.
				iTween.ScaleTo(GameObject.Find("life_line").transform.GetChild(counter_hit).gameObject,iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
				yield return new WaitForSeconds(0.1f);
			}
		}
	}

	/// <summary>
	/// Opens home, rate and replay, or closes them in reverse, with the settings collider off for
	/// about 1.4 seconds so taps cannot overlap.
	/// </summary>
	IEnumerator settings(){
		if(flag_btn == false){
			flag_btn = true;
			GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;
			iTween.ScaleTo(GameObject.Find("home"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds(0.7f);
			iTween.ScaleTo(GameObject.Find("rate"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds(0.7f);
			iTween.ScaleTo(GameObject.Find("replay"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
		}
		else if(flag_btn == true){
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

	void rate_us(){
		Application.OpenURL("https://play.google.com/store/search?q=alsanex&c=apps&hl=en");
	}

	void replay(){
		SceneManager.LoadScene("selection_scene");
		// LoadScene completes on the next frame, so this call still runs in the current scene.
		DorbeVan.ShowUnityAd();
	}
	void home(){
		SceneManager.LoadScene("1_Scene");
		// The bg_sound object is found and destroyed before the new scene replaces the current
		// one.
		Destroy(GameObject.Find("bg_sound"));
	}
}
