/*
 * Lets the player drag a 2D tool onto a target area and snap it into place there, alongside small
 * tween helpers, a link button, a scene-selection menu and an ad-display component. Drag_Latest1
 * relies on Unity's mouse messages arriving in order: OnMouseDown records the pointer offset and
 * starts feedback such as sounds, particles, the arrow and highlight sprites, OnMouseDrag moves
 * the object and tests it against the first entry of Rects, and OnMouseUp undoes the feedback. A
 * tool that enters that area with fixed_position set takes on that pose, disables itself, bumps
 * the shared static counter and messages sendMssage_object, and Functionality_Off is invoked two
 * seconds later to stop the remaining effects. The other classes start iTween loops, wire a
 * tk2dButton, or load scenes and show ads from methods reached by name.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity adds a BoxCollider2D if the object lacks one, and the OnMouse messages below only arrive
/// when the pointer hits a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]

public class Drag_Latest1 : MonoBehaviour
{

	/// <summary>
	/// Nothing in this class assigns it, so its z, which is passed to every ScreenToWorldPoint
	/// call, stays at the default of 0.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the pointer at press time, added back on every drag
	/// so the object keeps its grip point. Example: object at (2,1) and pointer at (1.5,1) give
	/// (0.5,0), so moving the pointer to (3,2) puts the object at (3.5,2).
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Static, so all instances share it; each press overwrites it with the pressed tool's position
	/// from before the drag.
	/// </summary>
	public  static Vector3 setPosOnUP;
	public GameObject [] Indication;
	public GameObject [] IndicationPosition;
	/// <summary>
	/// Only element 0 is read, and its Renderer bounds are the drop area; an empty array skips the
	/// hit test, the animator toggling and the wasInsideRect update entirely.
	/// </summary>
	public GameObject []Rects;
	public GameObject toolPick_Particles;
	public GameObject fixed_Particles;
	/// <summary>
	/// Its position, local rotation, local scale and sorting order are copied onto the tool on a
	/// hit, so it needs a SpriteRenderer; without it a hit only plays the sound, hides the arrow
	/// and enables the animator.
	/// </summary>
	public GameObject fixed_position;
	public AudioClip tool_voice_sound;
	public AudioClip tool_fix_sound;
	public AudioSource tool_working_sound;
	public Animator animation_object;
	public GameObject Where_To_Tool_Work;
	public GameObject Arrow;
	public Transform arrowSelf_position;
	public Transform arrowNext_position;
	public ParticleSystem shower_particles;
	public ParticleSystem mobility_particles;
	/// <summary>
	/// Start sets this to the tool itself whenever onMouseDownSprite is non-empty; sprites are then
	/// loaded from Resources at folder_name/name on press and release.
	/// </summary>
	public GameObject sprite_change;
	public string folder_name=string.Empty;
	public string onMouseDownSprite=string.Empty;
	public string onMouseUpSprite=string.Empty;
	public GameObject target_object;
	public GameObject fixed_object_parent;
	public string function_Name=string.Empty;
	public int drag_couting_limit=1000;
	public int drag_counting;
	public GameObject popup_shadow;
	public GameObject sprite_off;
	public GameObject sprite_on;
	public GameObject next_sprite_on;
	public GameObject destroy_object;
	/// <summary>
	/// Receives a SendMessage named by sendmessagne_name when the tool snaps, and its presence is
	/// also what schedules Functionality_Off.
	/// </summary>
	public GameObject sendMssage_object;
	public string sendmessagne_name=string.Empty;
	/// <summary>
	/// When set, the tool is reparented under it on press, and already_parent must then be set too,
	/// since its children's BoxCollider2D components are switched off in that same step.
	/// </summary>
	public GameObject temp;
	public GameObject already_parent;
	/// <summary>
	/// Raised after the built-in handling of press, drag and release; each is null-checked, so
	/// having no subscribers is fine.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	
	private Vector3 curScreenPoint;
	private Vector3 curPosition;
	/// <summary>
	/// Hit result from the previous drag frame, which lets the code tell entering the area from
	/// staying inside it.
	/// </summary>
	private bool wasInsideRect;
	/// <summary>
	/// Chooses the SendMessage overload: when true, the tool's name is passed as the argument.
	/// </summary>
	public  bool Eating_Scene;
    /// <summary>
    /// Only checked for being set; when it is, drag positions are clamped to a narrow strip.
    /// </summary>
    public GameObject main_menu;
    /// <summary>
    /// This is static, so every instance adds to the same count and the count outlives scene loads.
    /// It rises once for each tool that snaps, since a snapped tool switches its own drag off.
    /// </summary>
    public static int counter_objects=0;
	void Start()
	{


        if (tool_voice_sound) {
			// Adds a fresh AudioSource on each Start; GetComponent on the next line then returns
			// whichever AudioSource the object lists first.
			gameObject.AddComponent<AudioSource>().playOnAwake=false;
			GetComponent<AudioSource> ().PlayOneShot (tool_voice_sound);
		}
		if (onMouseDownSprite!=string.Empty) {
			sprite_change = gameObject;
		}
			
	
	
	}

	void OnMouseDown()
	{
		// A snapped tool's script is switched off, but Unity still sends it mouse messages.
		if (!enabled) return;
		// Uses the same z as the drag step, so press and drag map the pointer onto the same plane.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		if (sprite_off) {
			sprite_off.GetComponent<SpriteRenderer> ().enabled = false;
		}
		if (sprite_on) {
			sprite_on.GetComponent<SpriteRenderer> ().enabled = true;
		}
		setPosOnUP = gameObject.transform.position;
		// Raises the tool to order 100 so it draws over the scene while held; the two name checks
		// below replace that with 15 and 10, and both assume a SpriteRenderer exists.
		if (gameObject.GetComponent<SpriteRenderer> ()) {
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 100;
		}
		if (gameObject.transform.name == "spoon") {
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 15;
		}
		if (gameObject.transform.name == "blender") {
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 10;
		}
		// Disables every child collider of already_parent so nothing else there can be grabbed
		// while this tool is held; the tool has just moved under temp, so its own collider stays
		// on. OnMouseUp and Functionality_Off turn them back on.
		if (temp) {
			gameObject.transform.parent = temp.transform;
			for (int i = 0; i < already_parent.transform.childCount; i++) {
				already_parent.transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = false;
			}
		}
		if (tool_working_sound) {
			tool_working_sound.Play ();
		}
		if (shower_particles) {
			shower_particles.Play ();
		}
		if (mobility_particles) {
			mobility_particles.Play ();
		}
		if (toolPick_Particles) {
			Instantiate (toolPick_Particles, gameObject.transform.position, Quaternion.identity);
		}
		if (arrowNext_position) {
			downArrow (arrowNext_position.position.x,arrowNext_position.position.y);
		}
		if (Where_To_Tool_Work) {
			Where_To_Tool_Work.SetActive (true);
		}
		if (sprite_change) {
			sprite_change.GetComponent<SpriteRenderer> ().sprite  = Resources.Load<Sprite> (folder_name+"/"+onMouseDownSprite);
		}
		if (ActionDownEvent != null) ActionDownEvent ();
		// Runs on every press; Unity's Destroy removes the object at the end of the frame.
		Destroy (destroy_object);
		// The shadow grows to unit scale with an elastic ease over one second while held;
		// OnMouseUp stops the tween and sets it back to zero scale.
		if (popup_shadow) {
			iTween.ScaleTo (popup_shadow, iTween.Hash (
								"x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic
			));
		}
	}

	void OnMouseDrag()
	{
		if (!enabled) return;
		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// Forces z to 0, whatever the camera-space depth of the pointer.
		gameObject.transform.position = new Vector3(curPosition.x,curPosition.y,0f);
        if(main_menu){
            // Keeps x in -9..0 and y in 0..0.001, so in practice the drag is horizontal. Example:
            // dragging to (-12, 3) places the object at (-9, 0.001). The hit test below still
            // reads the unclamped curPosition.
            gameObject.transform.position = new Vector3(Mathf.Clamp(gameObject.transform.position.x,-9f, 0f), Mathf.Clamp(gameObject.transform.position.y,0.0f,0.001f), 0f);
        }
		bool insideRect = false;
		if (Rects.Length!=0) {
			// All four comparisons are strict, so the edges don't count. Example: with bounds x
			// 1..3 and y 0..2, a pointer at (2,1) hits but one at (3,1) misses.
			if (curPosition.x > Rects[0].GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < Rects[0].GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > Rects[0].GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < Rects[0].GetComponent<Renderer>().bounds.max.y) {
							Debug.Log ("testtttt");
							// The fix sound plays once as the tool enters the target, not on every
							// frame it stays there.
							if (tool_fix_sound && !wasInsideRect) {
								// Reuses an existing AudioSource, and adds one only when the
								// object has none.
								if (!GetComponent<AudioSource> ()) gameObject.AddComponent<AudioSource> ().playOnAwake = false;
								GetComponent<AudioSource> ().PlayOneShot (tool_fix_sound);
							}
							if (Arrow) {
								Arrow.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
							}
							if (fixed_position) {
								// Replaces the drag position set earlier in this same call, so the
								// tool is drawn at the target pose.
								gameObject.transform.position = fixed_position.transform.position;
								gameObject.transform.localRotation = fixed_position.transform.localRotation;
								gameObject.transform.localScale = fixed_position.transform.localScale;
								gameObject.GetComponent<SpriteRenderer> ().sortingOrder = fixed_position.GetComponent<SpriteRenderer> ().sortingOrder;
								// Switched off rather than destroyed, so the Invoke below still
								// runs Functionality_Off.
								this.enabled = false;
								if (sprite_off) {
									sprite_off.GetComponent<SpriteRenderer> ().enabled = false;
								}
								if (sprite_on) {
									sprite_on.GetComponent<SpriteRenderer> ().enabled = false;
								}
								if (next_sprite_on) {
									next_sprite_on.GetComponent<SpriteRenderer> ().enabled = true;
								}
								// Counted once per snapped tool, because the tool disables itself
								// two lines above and the enabled check then ignores further
								// drags.
								counter_objects = counter_objects + 1;
								if (sendMssage_object) {
									Invoke ("Functionality_Off", 2f);
									if (Eating_Scene==false) {
										// SendMessage reports an error when no component on the
										// receiver has a method with this name.
										sendMssage_object.SendMessage (sendmessagne_name);
									} else {
										sendMssage_object.SendMessage (sendmessagne_name, gameObject.name);
									}
								}
								if (fixed_Particles) {
									Instantiate (fixed_Particles, gameObject.transform.position, Quaternion.identity);
								}
								// If already_parent is set as well and the delayed
								// Functionality_Off runs, that call moves the tool back under
								// already_parent.
								if (fixed_object_parent) {
									gameObject.transform.parent = fixed_object_parent.transform;
								}
							}
							// Enabled on every frame the pointer is inside and disabled by the
							// check below on frames outside, so the animation plays only while the
							// tool is over the area.
							if (animation_object) {
								animation_object.GetComponent<Animator> ().enabled = true;
							}
							insideRect = true;
						}
					}
				}
			}
			if (!insideRect && animation_object) {
				animation_object.GetComponent<Animator> ().enabled = false;
			}
			// Written only when Rects is non-empty, which is also the only place it is read.
			wasInsideRect = insideRect;
		}
		if (ActionMoveEvent != null) ActionMoveEvent ();
	}
	public void OnMouseUp()
	{
		// A tool that snapped during the drag ignores its release, so any cleanup after a snap
		// comes from Functionality_Off.
		if (!enabled) return;
		Cursor.visible = true;
		// Restores the tool under already_parent and re-enables all its children's colliders,
		// which undoes the lock set on press.
		if (already_parent) {
			gameObject.transform.parent = already_parent.transform;
			for (int i = 0; i < already_parent.transform.childCount; i++) {
				already_parent.transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
		if (sprite_off) {
			sprite_off.GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (sprite_on) {
			sprite_on.GetComponent<SpriteRenderer> ().enabled = false;
		}
		if (tool_working_sound) {
			tool_working_sound.Stop ();
		}
		if (shower_particles) {
			shower_particles.Stop ();
		}
		if (mobility_particles) {
			mobility_particles.Stop ();
		}
		// Sends the arrow back to the tool's own marker so the player is pointed at the tool
		// again.
		if (arrowSelf_position) {
			downArrow (arrowSelf_position.position.x,arrowSelf_position.position.y);
		}
		// This is the tool's own Animator, which is separate from animation_object.
		if (GetComponent<Animator> ()) {
			GetComponent<Animator> ().enabled = false;
		}
		if (Where_To_Tool_Work) {
			Where_To_Tool_Work.SetActive (false);
		}
		if (sprite_change) {
			sprite_change.GetComponent<SpriteRenderer> ().sprite  = Resources.Load<Sprite> (folder_name+"/"+onMouseUpSprite);
		}
		if (ActionUpEvent != null) ActionUpEvent ();
		if (popup_shadow) {
			iTween.Stop (popup_shadow);
			popup_shadow.transform.localScale = new Vector3 (0f, 0f, 0f);
		}
		// Looks the object up by name, so it finds the first active object named piece_1 in the
		// scene, which need not be this one.
		if (gameObject.transform.name == "piece_1") {
			GameObject.Find ("piece_1").GetComponent<SpriteRenderer> ().sortingOrder = 20;
		}
	}
	/// <summary>
	/// Hides the arrow, stops its tweens and strips any DownArrowEffect or LeftArrowEffect before
	/// moving it, so no running tween keeps pulling it from the old spot; only then does it add a
	/// new DownArrowEffect and make the arrow visible.
	/// </summary>
	public void downArrow (float pX,float pY){
		
		if (Arrow) {
			Arrow.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
			iTween.Stop (Arrow);
			if (Arrow.GetComponent<DownArrowEffect>() != null) {
				// Destroy takes effect at the end of the frame, while AddComponent below attaches
				// a separate new instance right away.
				Destroy (Arrow.GetComponent<DownArrowEffect> ());
			}
			if (Arrow.GetComponent<LeftArrowEffect>() != null) {
				Destroy (Arrow.GetComponent<LeftArrowEffect> ());
			}
			// The Vector2 converts to a Vector3 with z set to 0.
			Arrow.transform.position = new Vector2 (pX, pY);
			Arrow.AddComponent<DownArrowEffect> ();
			Arrow.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
		}
	}
	/// <summary>
	/// Runs two seconds after a snap, even though the component is disabled by then, and stops the
	/// sound, particles, sprite animation and work-area marker that the ignored release would have
	/// stopped.
	/// </summary>
	public void Functionality_Off ()
	{
		Debug.Log ("teafldjaldkjfadsk:");
		if (already_parent) {
			gameObject.transform.parent = already_parent.transform;
			for (int i = 0; i < already_parent.transform.childCount; i++) {
				already_parent.transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = true;
			}
		}

		if (tool_working_sound) {
			tool_working_sound.Stop ();
		}
		if (shower_particles) {
			shower_particles.Stop ();
		}
		if (mobility_particles) {
			mobility_particles.Stop ();
		}
		// Checks arrowSelf_position but changes Arrow, so Arrow must be set whenever
		// arrowSelf_position is.
		if (arrowSelf_position) {
			Arrow.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
		}
		if (GetComponent<tk2dSpriteAnimator>()) {
			GetComponent<tk2dSpriteAnimator> ().Stop ();
		}
		if (Where_To_Tool_Work) {
			Where_To_Tool_Work.SetActive (false);
		}
	}
	

}

/// <summary>
/// Makes the object wobble forever: scale and z rotation ping-pong between their starting values
/// and the starting values plus these offsets.
/// </summary>
public class JallyEffect : MonoBehaviour {
	public float RotateEffectZ;
	public float ScaleEffectX = -0.15f;
	public float ScaleEffectY=0.2f;
	public float time=3;

	void Start () {
		// With the defaults and a starting scale of (1,1), the scale swings to (0.85, 1.2) and
		// back, taking three seconds each way.
		iTween.ScaleTo (gameObject, iTween.Hash (
			"x", gameObject.transform.localScale.x+ScaleEffectX,
			"y", gameObject.transform.localScale.y+ScaleEffectY, 
			"time", time, "easeType", iTween.EaseType.easeInOutBounce,"looptype",iTween.LoopType.pingPong
		));
		// RotateEffectZ defaults to 0, which targets the current angle, so nothing turns unless it
		// is set.
		iTween.RotateTo (gameObject, iTween.Hash (
			"z", gameObject.transform.eulerAngles.z+RotateEffectZ,
			 "time", time, "easeType", iTween.EaseType.easeInOutBack,"looptype",iTween.LoopType.pingPong
		));
	}
	void Update () {
	}
}
public class LeftArrowEffect : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Swings the object 0.2 units to the right of where it stands at Start and back, half a
		// second each way, with z fixed at 0.
		iTween.MoveTo (gameObject, iTween.Hash (
			"position",new Vector3 (gameObject.transform.position.x + 0.2f, gameObject.transform.position.y,0), "easeType", iTween.EaseType.easeOutSine, "time",
			0.5f, "loopType", iTween.LoopType.pingPong
		));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
/// <summary>
/// Makes the object a tk2dButton that opens a web address when pressed.
/// </summary>
public class NextBack_Buttons2 : MonoBehaviour {
	/// <summary>
	/// Despite its name, the value is passed straight to Application.OpenURL.
	/// </summary>
	public string sceneNumber = "https://play.google.com/store/apps/details?id=com.examplegames.farmtown";
	void Start () {
		if (!GetComponent<tk2dButton>()) {
			gameObject.AddComponent<tk2dButton> ();
		}
		GetComponent<tk2dButton> ().viewCamera = Camera.main;
		GetComponent<tk2dButton> ().targetObject = gameObject;
		// The button calls the method named here on targetObject, which is this object, so it must
		// match Press_Button exactly.
		GetComponent<tk2dButton> ().ActionDown = "Press_Button";
	}
	public void Press_Button()
	{
		Application.OpenURL(sceneNumber);
	}
	
	void Next_Scene()
	{
	}
}
public class PlayButtonTween : MonoBehaviour {
	void Start () {
		iTween.ScaleTo (gameObject,iTween.Hash (
			"scale",new Vector3 (gameObject.transform.localScale.x + 0.06f, gameObject.transform.localScale.y + 0.06f, 0f),
			"time", 0.5f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong
		));
	}
}
/// <summary>
/// Spins the object around z at a constant rate in an endless loop; Rotation_scriptOne is the same
/// with the opposite sign.
/// </summary>
public class Rotation_script : MonoBehaviour {
	// Use this for initialization
	void Start () {
		iTween.RotateTo (gameObject, iTween.Hash (
			"z", 113360f ,"time", 500f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop
		)); 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
public class Rotation_scriptOne : MonoBehaviour {
	// Use this for initialization
	void Start () {
		iTween.RotateTo (gameObject, iTween.Hash (
			"z", -113360f,"time", 500.0f,"looptype",iTween.LoopType.loop, "easetype", iTween.EaseType.linear
		)); 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
public class secen_selections : MonoBehaviour {
	/// <summary>
	/// True while the home, rate and replay buttons are shown; settings flips it on each call.
	/// </summary>
	bool flag_btn;
	public GameObject move_bg ;
	void Start () {
		// Slides move_bg to x = -9 over two seconds, once, at scene start.
		iTween.MoveTo (move_bg, iTween.Hash (
			"x", -9f,"time", 2f, "easetype", iTween.EaseType.linear
		));

	}
	void Update () {
	}
	/// <summary>
	/// Each menu coroutine moves the shared hit_parts particle object onto the chosen item, plays
	/// it along with the click sound, then waits half a second so both can be seen and heard before
	/// the scene load cuts them off.
	/// </summary>
	IEnumerator cards_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("boy").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("2_Scene");
	}
	IEnumerator fields_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("fields").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("3_Scene");
	}
	IEnumerator hen_feeding_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hen_eating_scene").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("4_Scene");
	}
	IEnumerator cow_washing_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("cow_wash_scene").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("5_Scene");
	}
	IEnumerator pig_washing_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("pig_scene").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("5.1_Scene");
	}
	IEnumerator egg_collecting_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("hen_scene").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("6_Scene");
	}
	IEnumerator farming_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("farming_scene").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("7_Scene");
	}
	IEnumerator tractor_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("tractor_scene").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("8_Scene");
	}
	IEnumerator fishing_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("fish_scene").transform.position;
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("9_Scene");
	}
	IEnumerator cow_eating_game() {
		GameObject.Find ("hit_parts").transform.position = GameObject.Find ("cow_eating_Scene").transform.position;
		GameObject.Find ("hit_parts").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("wash_5_eating");
	}
	/// <summary>
	/// Opens home, rate and replay one after another, or closes them in reverse order. The settings
	/// collider is off while this runs, so taps in that time are ignored. The 0.7 s waits outlast
	/// each 0.5 s tween, and the collider comes back on once the third tween has started, about 1.4
	/// s in.
	/// </summary>
	IEnumerator settings() {
		if (flag_btn == false) {
			flag_btn = true;
			GameObject.Find ("settings").GetComponent<BoxCollider> ().enabled = false;
			iTween.ScaleTo (GameObject.Find ("home"), iTween.Hash (
				"x", 0.75f, "y", 0.75f,"time", 0.5f, "easetype", iTween.EaseType.easeOutBounce
			));
			yield return new WaitForSeconds(0.7f);
			iTween.ScaleTo (GameObject.Find ("rate"), iTween.Hash (
				"x", 0.75f, "y", 0.75f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce
			));
			yield return new WaitForSeconds(0.7f);
			iTween.ScaleTo (GameObject.Find ("replay"), iTween.Hash (
				"x", 0.75f, "y", 0.75f,"time", 0.5f, "easetype", iTween.EaseType.easeOutBounce
			));
			GameObject.Find ("settings").GetComponent<BoxCollider> ().enabled = true;
		} else if(flag_btn == true){
			flag_btn = false;
			GameObject.Find ("settings").GetComponent<BoxCollider> ().enabled = false;
			iTween.ScaleTo (GameObject.Find ("replay"), iTween.Hash (
				"x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce
			));
			yield return new WaitForSeconds(0.7f);
			iTween.ScaleTo (GameObject.Find ("rate"), iTween.Hash (
				"x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce
			));
			yield return new WaitForSeconds(0.7f);
			iTween.ScaleTo (GameObject.Find ("home"), iTween.Hash (
				"x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce
			));
			GameObject.Find ("settings").GetComponent<BoxCollider> ().enabled = true;
		}
	}
	void rate_us() {
		Application.OpenURL ("https://play.google.com/store/search?q=examplegames&c=apps&hl=en");
	}
	void replay() {
		// LoadScene finishes on the next frame, so the ad call below still runs in this scene.
		UnityEngine.SceneManagement.SceneManager.LoadScene("selection_scene");
        TeldetixAli.ShowUnityAd();
    }
	void home() {
		UnityEngine.SceneManagement.SceneManager.LoadScene("1_Scene");
		// Destroys the bg_sound object as the home scene loads.
		Destroy (GameObject.Find ("bg_sound"));
	}
}
public class ShowAdsss : MonoBehaviour {

	public bool left_top;
	public bool left_bottom;
	public bool top_center;
	public bool bottom_center;
	public bool right_top;
	public bool right_bottom;
	public bool hide;
    public bool android;
    public bool unity;


    /// <summary>
    /// Queues ShowInterstitial with no delay, shows a top-left banner, and then applies only the
    /// first flag that is true, checked in the order written here.
    /// </summary>
    void Start () {
		Invoke("ShowInterstitial",0f);
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.TopLeft);
        if (left_top) {
			TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.TopLeft);
		}
		else if (left_bottom) {
			TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BottomLeft);
		}
		else if (top_center) {
			TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.TopCenter);
		}
		else if (bottom_center) {
			TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BottomCenter);
		}
		else if (right_top) {
			TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.TopRight);
		}
		else if (right_bottom) {
			TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BottomRight);
		}
		else if (hide) {
			TeldetixAli.HideAddBanner();
		}
	}
	/// <summary>
	/// Shows an ad for each of the unity and android flags that is set, then requests the next
	/// interstitial after two seconds. That request runs whatever the flags are, so
	/// AdmobScript.instance must exist by then.
	/// </summary>
	void ShowInterstitial(){
        if (unity) {
            TeldetixAli.ShowUnityAd();
        }
        if (android) {
            AdmobScript.instance.showInterstitial();
        }
		Invoke ("RequestInterstitial", 2f);

	}
	void RequestInterstitial(){
        AdmobScript.instance.RequestInterstitial();
    }
    // Update is called once per frame
    void Update () {
	}
}
