/*
 * Lets the player drag a sprite with the mouse and snap it onto a target zone. On press, the
 * object records where it started, rises in sorting order, starts its sounds and particles, and
 * moves the guide arrow to the next spot. Each drag frame, it follows the cursor by the grab
 * offset and checks whether that point lies inside the bounds of the first Rects renderer. When
 * the point is inside and fixed_position is set, the object snaps there, this component is
 * switched off, another object is messaged, and Functionality_Off runs two seconds later. On
 * release, an unsnapped object goes back to its recorded start and undoes the press effects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




[RequireComponent(typeof(BoxCollider2D))]
public class Drag_Latest : MonoBehaviour
{

	/// <summary>
	/// screenPoint is never assigned here, so every screen-to-world conversion below uses a z of 0.
	/// </summary>
	Vector3 screenPoint;
	Vector3 offset;
	/// <summary>
	/// Static, so all instances share it: each press overwrites it, and a release sends the
	/// released object to the last recorded start.
	/// </summary>
	public static Vector3 setPosOnUP;
	public GameObject[] Indication,IndicationPosition;
	public GameObject[] Rects;
	public GameObject toolPick_Particles;
	public GameObject fixed_Particles;
	public GameObject fixed_position;
	public AudioClip tool_voice_sound;
	public AudioClip tool_fix_sound;
	public AudioSource tool_working_sound;
	public Animator animation_object;
	public GameObject Where_To_Tool_Work;
	public GameObject Arrow;
	public Transform arrowSelf_position;
	public Transform arrowNext_position;

	public string folder_name="";
	public string onMouseDownSprite="",onMouseUpSprite="";

	public GameObject sprite_change;
	public GameObject target_object;

	public GameObject fixed_object_parent;
	public int drag_counting;

	public string function_Name="";
	public int drag_couting_limit=1000;
	public GameObject popup_shadow;
	public GameObject sprite_off;
	public GameObject sprite_on,next_sprite_on;
	public GameObject destroy_object;
	public GameObject sendMssage_object;
	public string sendmessagne_name="";
	public ParticleSystem shower_particles;
	public ParticleSystem mobility_particles;

	public GameObject temp,already_parent;


	Vector3 curScreenPoint;
	Vector3 curPosition;
	bool wasInsideRect;
	/// <summary>
	/// Subscribers run after the built-in effects of a press, of each drag frame, and of a release.
	/// </summary>
	public event System.Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;

	public bool Eating_Scene;
	public GameObject main_menu;

	public GameObject play_particle_on_fixed_pos,play_sound_on_fixed_pos,enable_drag,disable_drag_on_fix_pos;
	void Start()
	{


		if (tool_voice_sound)
		{
			// An AudioSource is added here only when there is a voice clip; the drag code adds one
			// later if it is still missing.
			gameObject.AddComponent<AudioSource>().playOnAwake = false;

			gameObject.GetComponent<AudioSource>().PlayOneShot(tool_voice_sound);
		}

		if (arrowSelf_position)
		{
		}

		if(onMouseDownSprite!="")
		{
			// When a press sprite name is given, the sprite swap targets this object itself.
			sprite_change=this.gameObject;
		}
	}

	/// <summary>
	/// Static count of snaps across every instance; nothing here resets it.
	/// </summary>
	public static int counter_objects=0;

	void OnMouseDown()
	{
		// A snapped item's script is switched off, but Unity still sends it mouse messages.
		if (!enabled)
			return;
		// The grab offset keeps the object from jumping to the cursor: an object at (2,1) pressed
		// with the cursor at (1.5,0.5) gives an offset of (0.5,0.5).
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		if(sprite_off)
		{
			sprite_off.GetComponent<SpriteRenderer>().enabled=false;
		}

		if(sprite_on)
		{
			sprite_on.GetComponent<SpriteRenderer>().enabled=true;
		}

		setPosOnUP = gameObject.transform.position;
		// Order 100 lifts the dragged item above the scene, except for spoon and blender, which
		// are set lower just below.
		if (gameObject.GetComponent<SpriteRenderer>())
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 100;
		if(gameObject.transform.name=="spoon")
		{
			gameObject.GetComponent<SpriteRenderer>().sortingOrder=15;
		}
		if(gameObject.transform.name=="blender")
		{
			gameObject.GetComponent<SpriteRenderer>().sortingOrder=10;
		}
		if(temp)
		{
			// Reparenting comes before the loop, so this object is no longer a child of
			// already_parent and keeps its own collider while its siblings lose theirs;
			// already_parent must be set whenever temp is.
			gameObject.transform.parent=temp.transform;
			for(int i=0;i<already_parent.transform.childCount;i++)
			{
				already_parent.transform.GetChild(i).GetComponent<BoxCollider2D>().enabled=false;
			}
		}

		if (tool_working_sound)
		{
			tool_working_sound.Play();
		}
		if (shower_particles)
		{
			shower_particles.Play();
		}

		if (mobility_particles)
		{
			mobility_particles.Play();
		}
		if (toolPick_Particles)
		{
			Instantiate(toolPick_Particles, gameObject.transform.position, Quaternion.identity);
		}


		if (arrowNext_position)
		{
			downArrow(arrowNext_position.position.x, arrowNext_position.position.y);
		}
		if (Where_To_Tool_Work)
		{
			Where_To_Tool_Work.SetActive(true);
		}

		if(sprite_change)
		{
			// The sprite is loaded by a Resources path made of folder and name, so folder "A" and
			// sprite "B" load "A/B".
			sprite_change.GetComponent<SpriteRenderer>().sprite=(Resources.Load<Sprite>(folder_name+"/"+onMouseDownSprite));
		}

		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
			

		Destroy(destroy_object);
		if(popup_shadow)
		{
			// Grows the shadow to full size over one second with an elastic ease; release stops
			// this and sets its scale to zero.
			iTween.ScaleTo (popup_shadow, iTween.Hash ("x", 1f,"y",1f, "time",1f, "easetype", iTween.EaseType.easeOutElastic));    
		}

	}
		

	void OnMouseDrag()
	{
		if (!enabled)
			return;


		
		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// With the offset above, a cursor at (3,2) puts the object at (3.5,2.5), and z is forced
		// to 0.
		gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);
		if(main_menu)
		{
			// In the main menu, the object moves only sideways: x is held in [-9,0] and y in
			// [0,0.001], so a cursor at x=2 leaves it at x=0.
			gameObject.transform.position = new Vector3(Mathf.Clamp(gameObject.transform.position.x,-9f,0f),Mathf.Clamp(gameObject.transform.position.y,0f,0.001f), 0f);
		}


		// Only Rects[0] is tested, with strict bounds, against the offset position rather than the
		// raw cursor.
		if(Rects.Length!=0)
			if((curPosition.x>Rects[0].GetComponent<Renderer>().bounds.min.x)&&(curPosition.x<Rects[0].GetComponent<Renderer>().bounds.max.x)
				&&(curPosition.y>Rects[0].GetComponent<Renderer>().bounds.min.y)&&(curPosition.y<Rects[0].GetComponent<Renderer>().bounds.max.y))
				{
					Debug.Log ("testtttt");

					// The fix sound plays once as the item enters the zone, not on every frame
					// it stays there.
					if (tool_fix_sound && !wasInsideRect)
					{
						if (!gameObject.GetComponent<AudioSource>())
							gameObject.AddComponent<AudioSource>().playOnAwake = false;

						gameObject.GetComponent<AudioSource>().PlayOneShot(tool_fix_sound);
					}
					wasInsideRect = true;
					if (Arrow)
					{
						Arrow.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					}
					if (fixed_position)
					{
						// The snap copies world position but local rotation and scale, so it
						// matches only when both objects share a parent transform.
						gameObject.transform.position = fixed_position.transform.position;
						gameObject.transform.localRotation = fixed_position.transform.localRotation; 
						gameObject.transform.localScale = fixed_position.transform.localScale;
						gameObject.GetComponent<SpriteRenderer>().sortingOrder=fixed_position.GetComponent<SpriteRenderer>().sortingOrder;
						// Once this component is switched off, its mouse handlers do nothing, so
						// the snapped object stays here instead of returning to setPosOnUP, and
						// the Invoke below still runs Functionality_Off.
						this.enabled = false;

						if(play_particle_on_fixed_pos)
						{
							play_particle_on_fixed_pos.transform.position = fixed_position.transform.position;
							play_particle_on_fixed_pos.GetComponent<ParticleSystem>().Play();
						}
						if(play_sound_on_fixed_pos)
						{
							play_sound_on_fixed_pos.GetComponent<AudioSource>().Play();

						}
						if(enable_drag)
						{
							enable_drag.GetComponent<BoxCollider2D>().enabled=true;
						}

						if(disable_drag_on_fix_pos)
						{
							disable_drag_on_fix_pos.GetComponent<BoxCollider2D>().enabled=false;
						}
						if(sprite_off)
						{

							sprite_off.GetComponent<SpriteRenderer>().enabled=false;

						}
						if(sprite_on)
						{

							sprite_on.GetComponent<SpriteRenderer>().enabled=false;

						}
						if(next_sprite_on)
						{

							next_sprite_on.GetComponent<SpriteRenderer>().enabled=true;

						}


						counter_objects++;

						if(sendMssage_object)
						{
							// Cleanup is scheduled only when there is an object to notify.
							Invoke("Functionality_Off",2f);
							if(!Eating_Scene){
								sendMssage_object.SendMessage(sendmessagne_name);
							}
							else
							{
								// In eating scenes, the receiver also gets this object's name as
								// the message argument.
								sendMssage_object.SendMessage(sendmessagne_name,gameObject.name);
							}
						}
						if (fixed_Particles)
						{
							Instantiate(fixed_Particles, gameObject.transform.position, Quaternion.identity);
						}

						if (fixed_object_parent)
						{
							// Setting parent keeps the current world position, so the snapped spot
							// is kept.
							gameObject.transform.parent = fixed_object_parent.transform;
						}
					}
					// This runs on every frame inside the zone, whether or not a snap happened.
					if (animation_object)
					{
						animation_object.GetComponent<Animator>().enabled=true;
					}

				}

				else
				{
					wasInsideRect = false;
					if (animation_object)
					{
						animation_object.GetComponent<Animator>().enabled=false;
					}
				}


		if (Application.loadedLevel==3)
		{
		}

		if (Application.loadedLevel==4)
		{
		}


		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}

	public	void OnMouseUp()
	{
		if (!enabled)
			return;
		Cursor.visible = true;
		// Release always returns the object to its drag start. A successful drop avoids this only
		// because the component was switched off above.
		gameObject.transform.position = setPosOnUP;
		// Cleared so that the next drag plays the fix sound again on entry.
		wasInsideRect = false;
		if(already_parent)
		{
			// Restores the original parent and turns the colliders of all its children back on,
			// undoing the press.
			gameObject.transform.parent=already_parent.transform;
			for(int i=0;i<already_parent.transform.childCount;i++)
			{
				already_parent.transform.GetChild(i).GetComponent<BoxCollider2D>().enabled=true;
			}
		}

		if(sprite_off)
		{

			sprite_off.GetComponent<SpriteRenderer>().enabled=true;

		}
		if(sprite_on)
		{

			sprite_on.GetComponent<SpriteRenderer>().enabled=false;

		}

		if (tool_working_sound)
		{
			tool_working_sound.Stop();
		}
		if (shower_particles)
		{
			shower_particles.Stop();
		}
		if (mobility_particles)
		{
			mobility_particles.Stop();
		}

		if (arrowSelf_position)
		{
			downArrow(arrowSelf_position.position.x, arrowSelf_position.position.y);
		}
		if (GetComponent<Animator>())
		{
			GetComponent<Animator>().enabled=false;
		}
		if (Where_To_Tool_Work)
		{
			Where_To_Tool_Work.SetActive(false);
		}

		if(sprite_change)
		{
			sprite_change.GetComponent<SpriteRenderer>().sprite=(Resources.Load<Sprite>(folder_name+"/"+onMouseUpSprite));
		}

		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}

		if(popup_shadow)
		{
			iTween.Stop(popup_shadow);
			popup_shadow.transform.localScale=Vector3.zero;

		}

		// Find returns the first object named piece_1, which need not be this one if names repeat.
		if(gameObject.transform.name=="piece_1")
		{
			GameObject.Find("piece_1").GetComponent<SpriteRenderer>().sortingOrder=20;
		}




	}
	/// <summary>
	/// Hides the arrow, drops any running tween or arrow effect, moves it to (pX,pY) with z 0, then
	/// shows it again with a fresh DownArrowEffect.
	/// </summary>
	public void downArrow(float pX, float pY)
	{
		if (Arrow)
		{
			Arrow.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			iTween.Stop(Arrow);
			if (Arrow.GetComponent<DownArrowEffect>() != null)
				Destroy(Arrow.GetComponent<DownArrowEffect>());
			if (Arrow.GetComponent<LeftArrowEffect>() != null)
				Destroy(Arrow.GetComponent<LeftArrowEffect>());
			Arrow.transform.position = new Vector2(pX, pY);
			Arrow.AddComponent<DownArrowEffect>();
			Arrow.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Runs by Invoke two seconds after a snap and undoes the press effects, but not the position,
	/// so the object stays at the snap point.
	/// </summary>
	public void Functionality_Off()
	{
		Debug.Log("teafldjaldkjfadsk:");
		if(already_parent)
		{
			gameObject.transform.parent=already_parent.transform;
			for(int i=0;i<already_parent.transform.childCount;i++)
			{
				already_parent.transform.GetChild(i).GetComponent<BoxCollider2D>().enabled=true;
			}
		}
		if (tool_working_sound)
		{
			tool_working_sound.Stop();
		}
		if (shower_particles)
		{
			shower_particles.Stop();
		}
		if (mobility_particles)
		{
			mobility_particles.Stop();
		}

		if (arrowSelf_position)
		{
			// Only hides the arrow; unlike the release, it does not move the arrow back.
			Arrow.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		}
		if (GetComponent<tk2dSpriteAnimator>())
		{
			GetComponent<tk2dSpriteAnimator>().Stop();

		}
		if (Where_To_Tool_Work)
		{
			Where_To_Tool_Work.SetActive(false);
		}
	}
}
