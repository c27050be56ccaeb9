/*
 * Runs a three-pair memory board of six covered cards, two each of rat, berry and grapes, keeping
 * the tap counts in GameManager. Each tap handler counts its card and calls main_func at once,
 * which compares the three counts and picks a found pair, a mismatch or the end of the round. A
 * mismatch starts wrong_match, which after 1s clears every unfinished count and re-covers the
 * cards. rotateObjects loops for the whole scene, moving part_1 and part_2 apart and back, and the
 * settings, rate_us, replay and home handlers behave as on the two-pair board.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class cards_gameThree : MonoBehaviour {
	/// <summary>
	/// True while the settings menu is open; it starts false, so the first settings call opens it.
	/// </summary>
	bool flag_btn;
	// Use this for initialization
	void Start () {
		// The counters outlive the scene, so a new round sets them back to 0.
		GameManager.Instance.counter_rat = 0;
		GameManager.Instance.counter_berry = 0;
		GameManager.Instance.counter_grapes = 0;
		// part_1 and part_2 are scaled to 1 only here, since this version of rotateObjects moves
		// them but never scales them.
		iTween.ScaleTo(GameObject.Find("part_1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("part_2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		StartCoroutine (rotateObjects());
	}
	
	// Update is called once per frame
	void Update () {
		// Only logs the counts; every game decision is made in main_func on each tap, not per
		// frame.
		Debug.Log (GameManager.Instance.counter_rat + "rat");
		Debug.Log (GameManager.Instance.counter_berry + "berry");
		Debug.Log (GameManager.Instance.counter_grapes + "grapes");
	}
	/// <summary>
	/// Plays the stars effect and the gudjob sound 0.5s after the last pair is found. No scene is
	/// loaded and the counts stay at 2.
	/// </summary>
	IEnumerator on_complete()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("gudjob").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Called only from main_func's rat-found branch, and nothing in this class turns these sprites
	/// back on.
	/// </summary>
	void sprites_offrat()
	{
		GameObject.Find ("hide_rat1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find ("hide_rat2").GetComponent<SpriteRenderer>().enabled = false;
	}
	/// <summary>
	/// Grapes and berry versions of sprites_offrat.
	/// </summary>
	void sprites_offgrapes()
	{
		GameObject.Find ("hide_grapes1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find ("hide_grapes2").GetComponent<SpriteRenderer>().enabled = false;
	}
	void sprites_offberry()
	{
		GameObject.Find ("hide_berry1").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("hide_berry2").GetComponent<SpriteRenderer> ().enabled = false;
	}
	/// <summary>
	/// After 1s, resets the counters of the kinds not found yet, turns their colliders back on and
	/// re-covers all six cards, found pairs included. A found pair keeps its 2, and its sprites and
	/// colliders stay off.
	/// </summary>
	IEnumerator wrong_match()
	{
		// Holds the mismatched cards open for 1s before any count, collider or cover changes.
		yield return new WaitForSeconds (1f);
		Debug.Log (" wrong  ");
		// A count of 2 marks a finished pair and is kept, while 0 or 1 is cleared. Example: rat 2,
		// berry 1, grapes 1 leaves rat at 2 and sets berry and grapes to 0, turning their
		// colliders back on.
		if (GameManager.Instance.counter_rat < 2) {
			GameManager.Instance.counter_rat = 0;
			GameObject.Find ("hide_rat1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("hide_rat2").GetComponent<BoxCollider>().enabled = true;
		}
		if (GameManager.Instance.counter_berry < 2) {
			GameManager.Instance.counter_berry = 0;
			GameObject.Find ("hide_berry1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("hide_berry2").GetComponent<BoxCollider>().enabled = true;
		}
		if (GameManager.Instance.counter_grapes < 2) {
			GameManager.Instance.counter_grapes = 0;
			GameObject.Find ("hide_grapes1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("hide_grapes2").GetComponent<BoxCollider>().enabled = true;
		}
		iTween.ScaleTo(GameObject.Find("hide_rat1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("hide_rat2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

		iTween.ScaleTo(GameObject.Find("hide_berry1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("hide_berry2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

		iTween.ScaleTo(GameObject.Find("hide_grapes1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("hide_grapes2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}	
	/// <summary>
	/// Only wrong_match turns colliders back on, and only for kinds whose count is under 2.
	/// </summary>
	void buttons_offrat()
	{
		GameObject.Find ("hide_rat1").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("hide_rat2").GetComponent<BoxCollider>().enabled = false;
	}
	/// <summary>
	/// Grapes and berry versions of buttons_offrat.
	/// </summary>
	void buttons_offgrapes()
	{	
		GameObject.Find ("hide_grapes1").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("hide_grapes2").GetComponent<BoxCollider>().enabled = false;
	}
	void buttons_offberry()
	{		
		GameObject.Find ("hide_berry1").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("hide_berry2").GetComponent<BoxCollider>().enabled = false;
	}
	/// <summary>
	/// main_func runs after the counter increments, so it sees the counts with this tap. The
	/// tapped cover's collider goes off, so one card cannot be counted twice.
	/// </summary>
	void hide_rat1()
	{
		GameManager.Instance.counter_rat++;
		main_func ();
		// Also increments the drum counter from the two-pair board, which carries over through
		// GameManager; that board sets it back to 0 when it starts.
		GameManager.Instance.counter_drum++;
		GameObject.Find ("hide_rat1").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_rat1").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_rat1"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}
	/// <summary>
	/// Same steps as hide_rat1, without the drum count.
	/// </summary>
	void hide_rat2()
	{
		GameManager.Instance.counter_rat++;
		main_func ();
		GameObject.Find ("hide_rat2").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_rat2").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_rat2"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}
	/// <summary>
	/// The remaining handlers repeat these steps for their own cover, each with its own counter.
	/// </summary>
	void hide_grapes1()
	{
		GameManager.Instance.counter_grapes++;
		main_func ();
		GameObject.Find ("hide_grapes1").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_grapes1").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_grapes1"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}
	void hide_grapes2()
	{
		GameManager.Instance.counter_grapes++;
		main_func ();
		GameObject.Find ("hide_grapes2").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_grapes2").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_grapes2"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}
	void hide_berry1()
	{
		GameManager.Instance.counter_berry++;
		main_func ();
		GameObject.Find ("hide_berry1").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_berry1").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_berry1"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}
	void hide_berry2()
	{
		GameManager.Instance.counter_berry++;
		main_func ();
		GameObject.Find ("hide_berry2").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_berry2").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_berry2"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

	}


	/// <summary>
	/// One cycle waits 3s, moves part_1 to y -2.23 and, 0.5s later, part_2 to y 2.23. 3s later it
	/// returns both to y 0 in that order. Each cycle takes 7s and ends by starting a new copy of
	/// itself, so the motion repeats with no end condition.
	/// </summary>
	IEnumerator rotateObjects()
	{
		yield return new WaitForSeconds (3f);
		iTween.MoveTo(GameObject.Find("part_1"),iTween.Hash("y",-2.23f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("part_2"),iTween.Hash("y",2.23f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (3f);
		iTween.MoveTo(GameObject.Find("part_1"),iTween.Hash("y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("part_2"),iTween.Hash("y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

		// The running copy finishes right after this call, and Start is the only other caller, so
		// one loop is active at a time.
		StartCoroutine (rotateObjects());

	}
	/// <summary>
	/// Pairs tapped one after another need none of the found branches. For example, rat1, rat2,
	/// berry1, berry2, grapes1, grapes2 take the counts to 2, 2, 2 and reach the final check with
	/// no mismatch along the way.
	/// </summary>
	void main_func()
	{
		// Rat pair at 2 while berry and grapes are each at 1: the rat colliders and sprites go off
		// and the four other covers scale back to 1. These counts also satisfy the
		// grapes-and-berry check below, so wrong_match is started in the same call.
		if (GameManager.Instance.counter_rat == 2 && GameManager.Instance.counter_berry == 1 && GameManager.Instance.counter_grapes == 1) {
			Debug.Log ("found drum ");
			buttons_offrat();
			sprites_offrat();
			iTween.ScaleTo(GameObject.Find("hide_berry1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("hide_berry2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("hide_grapes1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("hide_grapes2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		}

		// Grapes version of the branch above; here the rat-and-berry check below also holds.
		if (GameManager.Instance.counter_grapes == 2 && GameManager.Instance.counter_rat == 1 && GameManager.Instance.counter_berry == 1) {
			buttons_offgrapes ();
			sprites_offgrapes ();
			iTween.ScaleTo(GameObject.Find("hide_rat1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("hide_rat2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

			iTween.ScaleTo(GameObject.Find("hide_berry1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("hide_berry2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		}
		// Berry version of the branch above; here the rat-and-grapes check below also holds.
		if (GameManager.Instance.counter_berry == 2 && GameManager.Instance.counter_rat == 1 && GameManager.Instance.counter_grapes == 1) {
			buttons_offberry ();		
			sprites_offberry ();
			iTween.ScaleTo(GameObject.Find("hide_rat1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("hide_rat2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

			iTween.ScaleTo(GameObject.Find("hide_grapes1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("hide_grapes2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

		}

		// One rat and one grape tapped is a mismatch.
		if (GameManager.Instance.counter_rat == 1 && GameManager.Instance.counter_grapes == 1) {

			// Each matching check starts its own wrong_match, so counts of 1, 1, 1 start three of
			// them, and a tap during the 1s wait can start more.
			StartCoroutine (wrong_match ());
		}

		// Rat with berry is a mismatch too.
		if (GameManager.Instance.counter_rat == 1 && GameManager.Instance.counter_berry == 1) {

			StartCoroutine (wrong_match ());
		}

		if (GameManager.Instance.counter_grapes == 1 && GameManager.Instance.counter_berry == 1) {

			StartCoroutine (wrong_match ());
		}



		// Holds on the tap that takes the last unfinished count to 2.
		if (GameManager.Instance.counter_grapes == 2 && GameManager.Instance.counter_berry == 2 && GameManager.Instance.counter_rat == 2) {
			Debug.Log ("bbbbbbbbb");
			StartCoroutine (on_complete ());
		}
	}
	/// <summary>
	/// Same menu toggle as on the two-pair board. Opening scales home, rate and replay to 0.75 at
	/// 0.7s steps, closing scales them to 0 in reverse order, and the settings collider is off
	/// during each 1.4s sequence.
	/// </summary>
	IEnumerator settings()
	{
		if(flag_btn==false)
		{
			flag_btn = true;
			GameObject.Find ("settings").GetComponent<BoxCollider> ().enabled = false;
			iTween.ScaleTo(GameObject.Find("home"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.7f);
			iTween.ScaleTo(GameObject.Find("rate"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.7f);
			iTween.ScaleTo(GameObject.Find("replay"),iTween.Hash("x",0.75f,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			GameObject.Find ("settings").GetComponent<BoxCollider> ().enabled = true;
		}
		else if(flag_btn==true)
		{
			flag_btn = false;
			GameObject.Find ("settings").GetComponent<BoxCollider> ().enabled = false;
			iTween.ScaleTo(GameObject.Find("replay"),iTween.Hash("x",0f,"y",0f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.7f);
			iTween.ScaleTo(GameObject.Find("rate"),iTween.Hash("x",0f,"y",0f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.7f);
			iTween.ScaleTo(GameObject.Find("home"),iTween.Hash("x",0f,"y",0f,"time",0.5f,"easetype",iTween.EaseType.easeOutBounce));
			GameObject.Find ("settings").GetComponent<BoxCollider> ().enabled = true;
		}
	}
	/// <summary>
	/// Opens the fixed store search address below.
	/// </summary>
	void rate_us()
	{
		Application.OpenURL ("https://play.google.com/store/search?q=alsanex&c=apps&hl=en");
	}
	/// <summary>
	/// The ad call still runs, since LoadScene completes the switch later in the frame.
	/// </summary>
	void replay()
	{
		SceneManager.LoadScene("selection_scene");
		DorbeVan.ShowUnityAd();
	}
	/// <summary>
	/// Loads 1_Scene and destroys the object named bg_sound.
	/// </summary>
	void home()
	{
		SceneManager.LoadScene ("1_Scene");
		Destroy(GameObject.Find("bg_sound"));
	}
}
