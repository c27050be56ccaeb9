/*
 * Runs a feeding round in which one of three hens asks for a randomly chosen food, and the player
 * answers with the grass, dry grass or grain button. hen_func picks the request, shows its sprite
 * in that hen's bubble and sets the food flags to match. Each feed coroutine checks its flag,
 * counts a right feed, grows that food's bar, clears the bubble and calls hen_func for the next
 * request. Update watches the three counters and plays the stars once all of them reach 4. A
 * separate coroutine toggles the home, rate and replay buttons, and small methods open the store
 * page or load another scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class henFeeding : MonoBehaviour {

	/// <summary>
	/// Right feeds of each food. A counter at 4 means its bar is full, and Update needs all three
	/// at 4 or more. Nothing caps them, so feeds past 4 still count but change no bar.
	/// </summary>
	int counter_grass = 0;
	int counter_drygrass = 0;
	int counter_grain = 0;
	/// <summary>
	/// Request sprites, indexed by food_wanted. hen_func maps index 0 to grass, 1 to dry grass and
	/// 2 to grain, so the first three must be in that order, and there must be at least one sprite.
	/// </summary>
	public Sprite[] eat_things;
	public int food_wanted;
	/// <summary>
	/// Which of Hen_Object's first three children shows the current request. The feed coroutines
	/// use it to clear that bubble.
	/// </summary>
	public int hen_wated;
	public int anim_wated;

	public GameObject Hen_Object;

	/// <summary>
	/// When food_wanted is 0, 1 or 2, exactly one of these is true after hen_func. The feed
	/// coroutines read them to judge a tap right or wrong.
	/// </summary>
	public bool dry_grass;
	public bool grass;
	public bool grain;

	/// <summary>
	/// True while the settings buttons are shown. It starts false, so the first settings call opens
	/// them.
	/// </summary>
	bool flag_btn;

	// Use this for initialization
	void Start () {
		
		hen_func();
		// Moves source_object linearly to x = -12 over 6 s. With LoopType.loop it jumps back to
		// its start and repeats for as long as the object lives.
		iTween.MoveTo(GameObject.Find("source_object"), iTween.Hash("x",(-12f),"time",6f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
	
	void hen_func()
	{
		// Random.Range with ints excludes the upper bound, so with three sprites this gives 0, 1
		// or 2.
		food_wanted = Random.Range(0, eat_things.Length);

		// Gives 0 to 2, so Hen_Object needs at least three children.
		hen_wated = Random.Range(0, 3);
		Debug.Log("i want this food"+eat_things[food_wanted].name);
		// The path runs through the hen child, then its child 0 (the bubble, whose Animator is
		// used below and in the feed coroutines), then that bubble's child 0, whose SpriteRenderer
		// shows the food.
		Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = eat_things[food_wanted];
		Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).GetComponent<Animator>().enabled = true;


		// An index above 2 matches no branch and leaves the flags from the previous request in
		// place.
		if (food_wanted == 0)
		{
			dry_grass = false;
			grass = true;
			grain = false;
		}

		else if (food_wanted == 1)
		{
			grass = false;
			dry_grass = true;
			grain = false;
		}

		else if (food_wanted == 2)
		{
			grain = true;
			dry_grass = false;
			grass = false;			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// This is true once every counter has reached 4. It is checked every frame, so Play
		// is called again each frame for as long as the condition holds.
		if(counter_drygrass>=4 && counter_grain>=4 && counter_grass>=4)
		{
			Debug.Log("completed");
			GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		}
	}

	/// <summary>
	/// Handles a grass feed. When grass is the current request it counts the feed, grows the grass
	/// bar and moves on to a new request. Otherwise it only plays the wrong mark for 1 s and leaves
	/// the request and the button as they are.
	/// </summary>
	IEnumerator grass_func()
	{
		if(grass)
		{ 	 
			counter_grass = counter_grass + 1;
			// The button is off from the feed itself until 3 s after the next request is made, so a
			// second quick tap cannot count again or against the new request before it has appeared.
			GameObject.Find("grass").GetComponent<tk2dButton>().enabled = false;
			
			// Scale zero hides the old bubble at once. The Animator is then switched off and
			// Rebind returns it to its starting state, so the next enable in hen_func plays from
			// the beginning.
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).transform.localScale = Vector2.zero;
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).GetComponent<Animator>().enabled = false;

			
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).GetComponent<Animator>().Rebind();

			
			// Bar width by count: 1 gives 0.25, 2 gives 0.6, 3 gives 0.9 and 4 gives 1.35. For
			// example, the third right grass feed scales grassPower_bar to x 0.9 over 0.5 s.
			if(counter_grass==1)
			{
				iTween.ScaleTo(GameObject.Find("grassPower_bar"), iTween.Hash("x", 0.25f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}

			if(counter_grass==2)
			{
				iTween.ScaleTo(GameObject.Find("grassPower_bar"), iTween.Hash("x", 0.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}

			if(counter_grass==3)
			{
				iTween.ScaleTo(GameObject.Find("grassPower_bar"), iTween.Hash("x", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}

			if(counter_grass==4)
			{
				iTween.ScaleTo(GameObject.Find("grassPower_bar"), iTween.Hash("x", 1.35f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find("gudjob").GetComponent<AudioSource>().Play();				
				
				// On the fourth feed the 2 s wait lets the full bar and the sound play before both
				// bar parts move up to y = 5. It also delays the right mark and the next request
				// by 2 s.
				yield return new WaitForSeconds(2f);
				iTween.MoveTo(GameObject.Find("grassPower_bar"), iTween.Hash("y", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("grass_Power"), iTween.Hash("y", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));

			}

			GameObject.Find("correct_catch_grass").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("correct_catch_grass").GetComponent<Animator>().enabled = true;

			GameObject.Find("coming").GetComponent<AudioSource>().Play();

			yield return new WaitForSeconds(1f);
			GameObject.Find("correct_catch_grass").GetComponent<Animator>().enabled = false;

			GameObject.Find("correct_catch_grass").GetComponent<Animator>().Rebind();

			// hen_func may pick grass again, and this button answers that request once it is
			// enabled again.
			hen_func();
			yield return new WaitForSeconds(3f);
			GameObject.Find("grass").GetComponent<tk2dButton>().enabled = true;			
		}

		else
		{
			GameObject.Find("wrong_catch_grass").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("wrong_catch_grass").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(1f);
			GameObject.Find("wrong_catch_grass").GetComponent<Animator>().enabled = false;
			GameObject.Find("wrong_catch_grass").GetComponent<Animator>().Rebind();
		}
	}

	/// <summary>
	/// Follows the same flow as grass_func for dry grass, using dryGrasspower_bar and
	/// dry_grassPower. A wrong tap here also locks the dry grass button for 3 s after the 1 s mark,
	/// without changing the request.
	/// </summary>
	IEnumerator dry_grassFunc()
	{
		
		if(dry_grass)
		{ 
			counter_drygrass = counter_drygrass + 1;
			GameObject.Find("dry_grass").GetComponent<tk2dButton>().enabled = false;
			
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).GetComponent<Animator>().enabled = false;
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).transform.localScale = Vector2.zero;

			
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).GetComponent<Animator>().Rebind();

			
			if(counter_drygrass==1)
			{
				iTween.ScaleTo(GameObject.Find("dryGrasspower_bar"), iTween.Hash("x", 0.25f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}

			if(counter_drygrass==2)
			{
				iTween.ScaleTo(GameObject.Find("dryGrasspower_bar"), iTween.Hash("x", 0.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}

			if(counter_drygrass==3)
			{
				iTween.ScaleTo(GameObject.Find("dryGrasspower_bar"), iTween.Hash("x", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}

			if(counter_drygrass==4)
			{
				iTween.ScaleTo(GameObject.Find("dryGrasspower_bar"), iTween.Hash("x", 1.35f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find("gudjob").GetComponent<AudioSource>().Play();

				yield return new WaitForSeconds(2f);
				iTween.MoveTo(GameObject.Find("dry_grassPower"), iTween.Hash("y", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("dryGrasspower_bar"), iTween.Hash("y", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				
			}

			GameObject.Find("correct_catch_drygrass").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("correct_catch_drygrass").GetComponent<Animator>().enabled = true;

			GameObject.Find("coming").GetComponent<AudioSource>().Play();

			yield return new WaitForSeconds(1f);
			GameObject.Find("correct_catch_drygrass").GetComponent<Animator>().enabled = false;

			GameObject.Find("correct_catch_drygrass").GetComponent<Animator>().Rebind();

			

			hen_func();
			yield return new WaitForSeconds(3f);
			GameObject.Find("dry_grass").GetComponent<tk2dButton>().enabled = true;
		}

		else
		{
			GameObject.Find("wrong_catch_drygrass").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("wrong_catch_drygrass").GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(1f);
			GameObject.Find("wrong_catch_drygrass").GetComponent<Animator>().enabled = false;
			GameObject.Find("wrong_catch_drygrass").GetComponent<Animator>().Rebind();

			// The button stays live during the 1 s wrong mark above and is disabled only
			// afterwards.
			GameObject.Find("dry_grass").GetComponent<tk2dButton>().enabled = false;
			yield return new WaitForSeconds(3f);
			GameObject.Find("dry_grass").GetComponent<tk2dButton>().enabled = true;
			
		}
	}

	/// <summary>
	/// Follows the same flow for grain, and on the fourth feed sitta moves up with the bar. Unlike
	/// the other two, a wrong tap plays the coming sound, drops the current request and picks a new
	/// one, with the button off for 3 s.
	/// </summary>
	IEnumerator grains_func()
	{
		if(grain)
		{ 
			counter_grain = counter_grain + 1;
			GameObject.Find("grains").GetComponent<tk2dButton>().enabled = false;
			
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).GetComponent<Animator>().enabled = false;
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).transform.localScale = Vector2.zero;

			
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).GetComponent<Animator>().Rebind();

			
			if(counter_grain==1)
			{
				iTween.ScaleTo(GameObject.Find("grain_bar"), iTween.Hash("x", 0.25f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}

			if(counter_grain==2)
			{
				iTween.ScaleTo(GameObject.Find("grain_bar"), iTween.Hash("x", 0.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}

			if(counter_grain==3)
			{
				iTween.ScaleTo(GameObject.Find("grain_bar"), iTween.Hash("x", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}

			if(counter_grain==4)
			{
				iTween.ScaleTo(GameObject.Find("grain_bar"), iTween.Hash("x", 1.35f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find("gudjob").GetComponent<AudioSource>().Play();
				
				yield return new WaitForSeconds(2f);
				iTween.MoveTo(GameObject.Find("grain_bar"), iTween.Hash("y", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("grain_power"), iTween.Hash("y", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("sitta"), iTween.Hash("y", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));

			}
			GameObject.Find("correct_catch_grain").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("correct_catch_grain").GetComponent<Animator>().enabled = true;

			GameObject.Find("coming").GetComponent<AudioSource>().Play();

			yield return new WaitForSeconds(1f);
			GameObject.Find("correct_catch_grain").GetComponent<Animator>().enabled = false;

			GameObject.Find("correct_catch_grain").GetComponent<Animator>().Rebind();

			hen_func();
			yield return new WaitForSeconds(3f);
			GameObject.Find("grains").GetComponent<tk2dButton>().enabled = true;
		}

		else
		{
			GameObject.Find("wrong_catch_grain").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("wrong_catch_grain").GetComponent<Animator>().enabled = true;
			GameObject.Find("coming").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(1f);
			GameObject.Find("wrong_catch_grain").GetComponent<Animator>().enabled = false;
			GameObject.Find("wrong_catch_grain").GetComponent<Animator>().Rebind();
		
			GameObject.Find("grains").GetComponent<tk2dButton>().enabled = false;
			// In this branch hen_func is also called, so a new request is picked here as well. The
			// old request's bubble is cleared first, as after a right feed.
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).GetComponent<Animator>().enabled = false;
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).transform.localScale = Vector2.zero;
			Hen_Object.transform.GetChild(hen_wated).transform.GetChild(0).GetComponent<Animator>().Rebind();
			hen_func();
			yield return new WaitForSeconds(3f);
			GameObject.Find("grains").GetComponent<tk2dButton>().enabled = true;
			
		}
	}

	/// <summary>
	/// Reads no flag, so an insect tap is always shown as wrong for 1 s and changes no counter or
	/// request.
	/// </summary>
	IEnumerator insect_func()
	{
		
		GameObject.Find("wrong_catch_insect").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("wrong_catch_insect").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1f);
		GameObject.Find("wrong_catch_insect").GetComponent<Animator>().enabled = false;
		GameObject.Find("wrong_catch_insect").GetComponent<Animator>().Rebind();
	}

	/// <summary>
	/// Toggles the home, rate and replay buttons. flag_btn flips at the start, and the settings
	/// collider is off while the sequence runs, so a tap part-way through cannot start a second,
	/// overlapping run.
	/// </summary>
	IEnumerator settings()
	{
		if(!flag_btn)
		{
			flag_btn = true;
			GameObject.Find("settings").GetComponent<BoxCollider>().enabled = false;

			

			// Each tween takes 0.5 s and the next one starts after 0.7 s, so the buttons pop in
			// one after another. Closing runs the same steps in reverse order, scaling each button
			// to 0.
			iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x", 0.75f, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds(0.7f);

			iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", 0.75f, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds(0.7f);

			iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", 0.75f, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
						
			// The collider is turned back on as the last tween starts, not after it ends, so a tap
			// can reverse the menu while replay is still growing.
			GameObject.Find("settings").GetComponent<BoxCollider>().enabled = true;
		}

		else if(flag_btn)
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

	void replay()
	{
		// LoadScene completes the switch on the next frame, so the following call still runs in
		// this scene before it unloads.
		SceneManager.LoadScene("selection_scene");
		DorbeVan.ShowUnityAd();
	}

	void home()
	{
		// Going home destroys bg_sound, while replay leaves it alone. Destroy takes effect at the
		// end of this frame.
		SceneManager.LoadScene("1_Scene");
		Destroy(GameObject.Find("bg_sound"));
	}

}
