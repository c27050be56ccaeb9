/*
 * Runs a two-pair memory board of four covered cards, two drums and two goats, with the tap counts
 * kept in GameManager. Each tap handler counts its card, turns off its button and shrinks its
 * cover. Update then reads both counts every frame and picks a found pair, a mismatch or a
 * finished round. A mismatch starts wrong_match, which after 1s clears both counts and re-covers
 * all four cards, and it also restarts rotateObjects, which moves part_1 and part_2 apart and
 * back. A finished round plays the stars and the sound, then loads the next scene, while settings
 * opens and closes a three-button menu for rate, replay and home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Two-pair board. GameManager.Instance holds the drum and goat tap counts, and they outlive the
/// scene, so Start sets them back to 0.
/// </summary>
public class cards_game : MonoBehaviour {
	/// <summary>
	/// True while the settings menu is open; it starts false, so the first settings call opens the
	/// menu.
	/// </summary>
	bool flag_btn;
	/// <summary>
	/// Set when a mismatch is scheduled, and cleared by wrong_match in the same step that sets the
	/// counts back to 0.
	/// </summary>
	bool mismatch;
	// Use this for initialization
	void Start () {
		GameManager.Instance.counter_drum = 0;
		GameManager.Instance.counter_goat = 0;
		// Starts the part_1/part_2 animation once when the round begins; each mismatch starts
		// another run of it.
		StartCoroutine (rotateObjects());
	}
	
	// Update is called once per frame
	void Update () {
		// Drum pair found with one goat up, as after drum1, drum2, goat1 (2 and 1): the drum
		// buttons go off so the pair stays revealed, and both goat covers scale back to 1. These
		// steps repeat on every frame while the counts hold. With drum at 2 and goat at 0 no block
		// here matches, so the board waits for the next tap.
		if (GameManager.Instance.counter_drum==2 && GameManager.Instance.counter_goat==1) 
		{
			Debug.Log ("found drum ");
			buttons_offdrum ();
			iTween.ScaleTo(GameObject.Find("hide_goat1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("hide_goat2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

		}
		// Mirror of the block above for a goat pair found while one drum is up.
		if (GameManager.Instance.counter_goat==2 && GameManager.Instance.counter_drum==1) 
		{

			Debug.Log ("found goat  ");
			buttons_offgoat ();
			iTween.ScaleTo(GameObject.Find("hide_drum1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
			iTween.ScaleTo(GameObject.Find("hide_drum2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		}
		// One tap on each kind is a mismatch. wrong_match resets both counters only after 1s, so
		// the mismatch flag keeps this branch from starting its coroutines again until then.
		if (GameManager.Instance.counter_goat==1 && GameManager.Instance.counter_drum==1 && !mismatch) 
		{
			mismatch = true;
			StartCoroutine (wrong_match());
			StartCoroutine (rotateObjects());
		}

		// Same condition as the block above, whose flag keeps this one from running as well.
		if (GameManager.Instance.counter_drum==1 && GameManager.Instance.counter_goat==1 && !mismatch) {
		
			StartCoroutine (wrong_match());
			StartCoroutine (rotateObjects());

		}
		// Both pairs found ends the round; the counters go back to 0, so on_complete starts once.
		if(GameManager.Instance.counter_drum==2 && GameManager.Instance.counter_goat==2)
		{
			Debug.Log ("paused");
			GameManager.Instance.counter_drum = 0;
			GameManager.Instance.counter_goat = 0;
			StartCoroutine (on_complete ());
		}
	}
	/// <summary>
	/// Waits 0.5s, plays the stars effect and the gudjob sound, then loads 2.1_Scene 4s later,
	/// which is 4.5s after the round ended.
	/// </summary>
	IEnumerator on_complete()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("gudjob").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (4f);
		SceneManager.LoadScene ("2.1_Scene");
	}
	/// <summary>
	/// A tap made during the 1s wait is counted and then cleared along with the rest, and its
	/// button is turned back on below.
	/// </summary>
	IEnumerator wrong_match()
	{
		yield return new WaitForSeconds (1f);
		Debug.Log (" wrong  ");
		GameManager.Instance.counter_goat = 0;
		GameManager.Instance.counter_drum = 0;
		mismatch = false;
		// All four covers go back to scale 1 and their buttons take taps again.
		GameObject.Find ("hide_drum1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hide_drum2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hide_goat1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hide_goat2").GetComponent<tk2dButton> ().enabled = true;
		iTween.ScaleTo(GameObject.Find("hide_drum1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("hide_drum2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

		iTween.ScaleTo(GameObject.Find("hide_goat1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("hide_goat2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}	
	/// <summary>
	/// Keeps a found drum pair from being tapped again; wrong_match is the only step here that
	/// turns these buttons back on.
	/// </summary>
	void buttons_offdrum()
	{
		GameObject.Find ("hide_drum1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("hide_drum2").GetComponent<tk2dButton> ().enabled = false;
	}
	/// <summary>
	/// Goat counterpart of buttons_offdrum.
	/// </summary>
	void buttons_offgoat()
	{
		GameObject.Find ("hide_goat1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("hide_goat2").GetComponent<tk2dButton> ().enabled = false;
	}

	/// <summary>
	/// Tap handler, called by name from the card button. It counts the tap, turns the button off so
	/// the card counts once, moves the shared hit_parts effect onto the card and shrinks the cover
	/// to 0 to reveal it.
	/// </summary>
	void hide_drum1()
	{
		GameManager.Instance.counter_drum++;
		GameObject.Find ("hide_drum1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_drum1").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_drum1"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}
	/// <summary>
	/// Same steps as hide_drum1 for the second drum cover.
	/// </summary>
	void hide_drum2()
	{
		GameManager.Instance.counter_drum++;
		GameObject.Find ("hide_drum2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_drum2").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_drum2"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}
	/// <summary>
	/// Same steps for the first goat cover, counted in counter_goat.
	/// </summary>
	void hide_goat1()
	{
		GameManager.Instance.counter_goat++;
		GameObject.Find ("hide_goat1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_goat1").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_goat1"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}
	void hide_goat2()
	{
		GameManager.Instance.counter_goat++;
		GameObject.Find ("hide_goat2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hide_goat2").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("coming").GetComponent<AudioSource> ().Play ();
		iTween.ScaleTo(GameObject.Find("hide_goat2"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
	}

	/// <summary>
	/// Scales part_1 and part_2 to 1. After 3s it moves part_1 to y -2.23 and, 0.5s later, part_2
	/// to y 2.23. 3s after that, both return to y 0 in the same staggered order. It ends with a 3s
	/// wait, about 10s in all, and runs once per start rather than in a loop.
	/// </summary>
	IEnumerator rotateObjects()
	{
		iTween.ScaleTo(GameObject.Find("part_1"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		iTween.ScaleTo(GameObject.Find("part_2"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (3f);
		iTween.MoveTo(GameObject.Find("part_1"),iTween.Hash("y",-2.23f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("part_2"),iTween.Hash("y",2.23f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (3f);
		iTween.MoveTo(GameObject.Find("part_1"),iTween.Hash("y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(GameObject.Find("part_2"),iTween.Hash("y",0f,"time",1f,"easetype",iTween.EaseType.easeInExpo));

		yield return new WaitForSeconds (3f);
	}
	/// <summary>
	/// Toggles the menu. Opening scales home, rate and replay to 0.75 one after another at 0.7s
	/// steps, and closing scales them to 0 in reverse order. The settings collider stays off for
	/// the 1.4s of each sequence, so it cannot be tapped again until the sequence ends.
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
	/// LoadScene finishes the switch later in the frame, so the ad call after it still runs.
	/// </summary>
	void replay()
	{
		SceneManager.LoadScene("selection_scene");
		DorbeVan.ShowUnityAd();
	}
	/// <summary>
	/// Loads 1_Scene and destroys the object found by the name bg_sound.
	/// </summary>
	void home()
	{
		SceneManager.LoadScene ("1_Scene");
		Destroy(GameObject.Find("bg_sound"));
	}
}
