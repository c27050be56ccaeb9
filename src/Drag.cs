/*
 * Lets the player drag this object with the mouse and uses press and release to drive linked scene
 * objects. Pressing moves or resumes the background, resumes or starts the tires, removes an
 * optional object and hides a sprite. Releasing pauses the same tweens and shows the sprite again.
 * Subscribers to the three events are raised at each stage.
 */
using UnityEngine;
using System;

[RequireComponent (typeof (BoxCollider))]
public class Drag : MonoBehaviour 
{
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject move_bg;
	public GameObject stop_itween_tire1;
	public GameObject stop_itween_tire2;
	public GameObject tractor_moving_rect;
	public GameObject main_menu;
	public GameObject destroy;
	public GameObject sprite_off_on;
	
	void OnMouseDown()
	{
		// Stores the gap between the object and the cursor's world point so the drag keeps that
		// gap instead of snapping the object onto the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z));
		Cursor.visible = true;
		if(ActionDownEvent!=null)
		{
			ActionDownEvent();
		}
		if(move_bg)
		{
		// Each press re-issues the linear move to x = -38 and then resumes it, because the release
		// handler pauses tweens on move_bg.
		iTween.MoveTo(move_bg,iTween.Hash("x",-38f,"speed",2f,"easetype",iTween.EaseType.linear));
		}
		if(move_bg)
		{
			iTween.Resume(move_bg);
		}
		if(stop_itween_tire1 && stop_itween_tire2)
		{
			// Both tires must carry Rotation_scriptOne to be resumed; otherwise it is added to
			// both, so later presses only resume them.
			if(stop_itween_tire1.GetComponent<Rotation_scriptOne>() && stop_itween_tire2.GetComponent<Rotation_scriptOne>())
			{
				iTween.Resume(stop_itween_tire1);
				iTween.Resume(stop_itween_tire2);
			}
			else
			{
				stop_itween_tire1.AddComponent<Rotation_scriptOne>();
				stop_itween_tire2.AddComponent<Rotation_scriptOne>();
			}
		}
		if(destroy)
		{
			Destroy(destroy);
		}
		if(sprite_off_on)
		{
			sprite_off_on.GetComponent<SpriteRenderer>().enabled=false;
		}
	}
	void OnMouseDrag()
	{
		Vector3 cursorPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
		transform.position = cursorPosition;
		if(ActionMoveEvent!=null)
		{
			ActionMoveEvent();
		}
		if(tractor_moving_rect)
		{
			 // Example: a drag to x = -1.5, y = 1 ends at (-1.9, -0.14, 0); z is always set to 0.
			 gameObject.transform.position = new Vector3(Mathf.Clamp(gameObject.transform.position.x,-2f,-1.9f),Mathf.Clamp(gameObject.transform.position.y,-2.3f,-0.14f),0);
		}
		if(main_menu)
		{
			 // This clamp runs last, so when both fields are set its y range of 0 to 0.001
			 // decides.
			 gameObject.transform.position = new Vector3(Mathf.Clamp(gameObject.transform.position.x,-9f,0),Mathf.Clamp(gameObject.transform.position.y,0,0.001f),0);
		}
		
	}
	void OnMouseUp()
	{
		Cursor.visible = true;
		if(ActionUpEvent!=null)
		{
			ActionUpEvent();
		}
		if(move_bg)
		{
			iTween.Pause(move_bg);
		}
		if(stop_itween_tire1 && stop_itween_tire2)
		{
			iTween.Pause(stop_itween_tire1);
			iTween.Pause(stop_itween_tire2);
		}
		if(sprite_off_on)
		{
			sprite_off_on.GetComponent<SpriteRenderer>().enabled=true;
		}
	}

}
