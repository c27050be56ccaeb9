/*
 * Hides the cursor while this collider is pressed and shows it again on release, raising
 * ActionDownEvent and ActionUpEvent for subscribers. Unlike Drag, it never moves the object.
 */
using UnityEngine;
using System;

[RequireComponent (typeof (BoxCollider))]
public class on_Mouse_Down : MonoBehaviour 
{
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	private Vector3 screenPoint;
	private Vector3 offset;

	void Start () 
	{
		 
	}
	void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z));
		Cursor.visible = false;
		if(ActionDownEvent!=null)
		{
			ActionDownEvent();
		}
	}
	void Update () 
	{
		
	}
	void OnMouseUp()
	{
		Cursor.visible = true;
		if(ActionUpEvent!=null)
		{
			ActionUpEvent();
		}
	}
}
