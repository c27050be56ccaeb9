/*
 * Drives one farming mini-game scene with name lookups through GameObject.Find and tweens through
 * iTween. OnTriggerEnter counts plants as they are watered, and the bucket methods chain buckets
 * and the watering can into place while moving each drag_plant under drag_plants. Update polls two
 * counters: one starts a celebration, the other starts the on_plant_up coroutine. That coroutine
 * runs a timed calendar, grows the plants and shows the tomatoes. The settings, rate_us, replay
 * and home methods run the pause menu and scene changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class farming_scene : MonoBehaviour {

	/// <summary>
	/// Number of watered plants; OnTriggerEnter raises it and Update resets it to 0 once it reaches
	/// 5.
	/// </summary>
	int counter_plant = 0;
	/// <summary>
	/// True while the settings menu is open; settings flips it on every call.
	/// </summary>
	bool flag_btn = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Drag_Latest.counter_objects is a static counter on another class; resetting it to 0
		// before playing means the stars and sound start once, not on every frame while it stays
		// at 14.
		if(Drag_Latest.counter_objects == 14){
			Drag_Latest.counter_objects = 0;
			GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
			GameObject.Find("gudjob").GetComponent<AudioSource>().Play();
		}

		// The counter is reset before StartCoroutine so the growth sequence starts once per five
		// waterings instead of once per frame.
		if(counter_plant == 5){
			counter_plant = 0;
			StartCoroutine(on_plant_up());
		}	
	}

	IEnumerator on_plant_up(){
		yield return new WaitForSeconds(1f);
		// Removing the Drag_Latest component first stops the player from dragging the watering can
		// while it slides off to x = -10 over one second.
		Destroy(GameObject.Find("water_catle").GetComponent<Drag_Latest>()); 
		GameObject.Find("water_sound").GetComponent<AudioSource>().Stop();
		iTween.MoveTo(GameObject.Find("water_catle"),iTween.Hash("x",-10f,"time",1f));
		yield return new WaitForSeconds(1f);
		GameObject.Find("calander").GetComponent<SpriteRenderer>().enabled = true;
		// Each calendar child is shown for one second and then hidden, in child order. The growth
		// step runs only after index 9, so ten children give a ten second calendar. With fewer
		// than ten children the growth block never runs.
		for(int i=0;i<GameObject.Find("calander_obj").transform.childCount;i++){
			GameObject.Find("calander_obj").transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
			yield return new WaitForSeconds(1f);
			GameObject.Find("calander_obj").transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = false;
			if(i==9){
				GameObject.Find("calander").GetComponent<SpriteRenderer>().enabled = false;

				// Every child of drag_plants, including each drag_plant moved there by the bucket
				// methods, starts its Animator and loses its BoxCollider2D so it can no longer be
				// dragged.
				for(int j=0;j<GameObject.Find("drag_plants").transform.childCount;j++){
					GameObject.Find("drag_plants").transform.GetChild(j).GetComponent<Animator>().enabled = true;
					GameObject.Find("drag_plants").transform.GetChild(j).GetComponent<BoxCollider2D>().enabled = false;
				}
				for(int a=0;a<GameObject.Find("final_plantObj").transform.childCount;a++){
					GameObject.Find("final_plantObj").transform.GetChild(a).GetComponent<Animator>().enabled = true;
				}
				for(int k=0;k<GameObject.Find("water_plantObj").transform.childCount;k++){
					GameObject.Find("water_plantObj").transform.GetChild(k).GetComponent<SpriteRenderer>().enabled = false;
				}
				yield return new WaitForSeconds(1f);
				// Tomatoes become visible and clickable one after another in the same frame; at
				// index 8 the tomato bucket moves to bucket_pos and the final hint appears, so
				// tomato_obj needs at least nine children for that step.
				for(int f=0;f<GameObject.Find("tomato_obj").transform.childCount;f++){
					GameObject.Find("tomato_obj").transform.GetChild(f).GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find("tomato_obj").transform.GetChild(f).GetComponent<BoxCollider2D>().enabled = true;
					if(f == 8){
						iTween.MoveTo(GameObject.Find("tomato_bucket"),iTween.Hash("position",GameObject.Find("bucket_pos").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
						GameObject.Find("indication_final").GetComponent<SpriteRenderer>().enabled = true;
					}
				}	
			}
		}
	}

	/// <summary>
	/// bucket_two through bucket_five and water_catle form a chain: each one moves the matching
	/// drag_plant under drag_plants, slides the next bucket to bucket_pos and sends the current one
	/// to bucket_off, with both moves taking one second.
	/// </summary>
	void bucket_two(){
		GameObject.Find("drag_plant1").transform.parent = GameObject.Find("drag_plants").transform;
		iTween.MoveTo(GameObject.Find("bucket_2"),iTween.Hash("position",GameObject.Find("bucket_pos").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("bucket_1"),iTween.Hash("position",GameObject.Find("bucket_off").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
	}
	void bucket_three(){
		GameObject.Find("drag_plant2").transform.parent = GameObject.Find("drag_plants").transform;
		iTween.MoveTo(GameObject.Find("bucket_3"),iTween.Hash("position",GameObject.Find("bucket_pos").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("bucket_2"),iTween.Hash("position",GameObject.Find("bucket_off").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
	}
	void bucket_four(){
		GameObject.Find("drag_plant3").transform.parent = GameObject.Find("drag_plants").transform;
		iTween.MoveTo(GameObject.Find("bucket_4"),iTween.Hash("position",GameObject.Find("bucket_pos").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("bucket_3"),iTween.Hash("position",GameObject.Find("bucket_off").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
	}
	void bucket_five(){
		GameObject.Find("drag_plant4").transform.parent = GameObject.Find("drag_plants").transform;
		iTween.MoveTo(GameObject.Find("bucket_5"),iTween.Hash("position",GameObject.Find("bucket_pos").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("bucket_4"),iTween.Hash("position",GameObject.Find("bucket_off").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
	}
	/// <summary>
	/// Last link of the chain: bucket_5 leaves and the watering can takes its place at bucket_pos.
	/// The water sound started here is the one on_plant_up stops.
	/// </summary>
	void water_catle(){
		GameObject.Find("drag_plant5").transform.parent = GameObject.Find("drag_plants").transform;
		iTween.MoveTo(GameObject.Find("bucket_5"),iTween.Hash("position",GameObject.Find("bucket_off").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("water_catle"),iTween.Hash("position",GameObject.Find("bucket_pos").transform.position,"time",1f,"easetype",iTween.EaseType.linear));
		GameObject.Find("water_sound").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Acts only on the object named "collider" and only for water_plant1 to water_plant5; each
	/// match grows the matching drag_plant to full scale over one second.
	/// </summary>
	void OnTriggerEnter(Collider coll){
		if(transform.name == "collider"){
			if(coll.gameObject.name == "water_plant1"){
				Debug.Log("happened");
				// Disabling the plant's collider keeps one plant from counting twice, so
				// counter_plant reaches 5 only after five different plants are watered.
				coll.gameObject.GetComponent<BoxCollider>().enabled = false;
				coll.gameObject.GetComponent<Animator>().enabled = true;
				iTween.ScaleTo(GameObject.Find("drag_plant1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
				counter_plant++;
			}
			if(coll.gameObject.name == "water_plant2"){
				Debug.Log("happened");
				coll.gameObject.GetComponent<BoxCollider>().enabled = false;
				coll.gameObject.GetComponent<Animator>().enabled = true;
				iTween.ScaleTo(GameObject.Find("drag_plant2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
				counter_plant++;
			}
			if(coll.gameObject.name == "water_plant3"){
				Debug.Log("happened");
				coll.gameObject.GetComponent<BoxCollider>().enabled = false;
				coll.gameObject.GetComponent<Animator>().enabled = true;
				iTween.ScaleTo(GameObject.Find("drag_plant3"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
				counter_plant++;
			}
			if(coll.gameObject.name == "water_plant4"){
				Debug.Log("happened");
				coll.gameObject.GetComponent<BoxCollider>().enabled = false;
				coll.gameObject.GetComponent<Animator>().enabled = true;
				iTween.ScaleTo(GameObject.Find("drag_plant4"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
				counter_plant++;
			}
			if(coll.gameObject.name == "water_plant5"){
				Debug.Log("happened");
				coll.gameObject.GetComponent<BoxCollider>().enabled = false;
				coll.gameObject.GetComponent<Animator>().enabled = true;
				iTween.ScaleTo(GameObject.Find("drag_plant5"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
				counter_plant++;
			}
		}
	}


	/// <summary>
	/// Toggles the menu: opening scales home, rate and replay up to 0.75 in that order, and closing
	/// shrinks them to 0 in reverse order.
	/// </summary>
	IEnumerator settings(){
		if(flag_btn == false){
			flag_btn = true;
			// The settings collider stays off for the whole 1.4 second sequence so a second tap
			// cannot start an overlapping toggle.
			GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;
			iTween.ScaleTo(GameObject.Find("home"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			// Each 0.7 second wait is longer than the 0.5 second tween, so one button finishes
			// bouncing before the next starts.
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

	/// <summary>
	/// Opens a fixed store search page through the platform's URL handler.
	/// </summary>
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
		// The bg_sound object is looked up and destroyed while the current scene is still loaded.
		Destroy(GameObject.Find("bg_sound"));
	}
}
