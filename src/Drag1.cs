/*
 * Lets the mouse drag this object by its required BoxCollider, then snaps it back to where the
 * drag began. The start position lives in the shared GameManager.Instance.is_old_position, and the
 * sprite sorting order is 100 while dragging and 6 after release.
 */
using System;
using UnityEngine;



[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour {

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;


	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject target_object;
	private GameObject ob;
    private void OnMouseDown() {
		// The offset between the object and the cursor's world point keeps the grabbed spot under
		// the cursor; without it the object's centre would jump to the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		Cursor.visible = true;

		

		if (ActionDownEvent != null)
			ActionDownEvent();

        // Saved after the down handlers run, so a handler that moves the object changes the return
        // point.
        GameManager.Instance.is_old_position = gameObject.transform.position;
        torvatro.Config._change_layer(gameObject, 100);
    }



    private void OnMouseDrag()

    {

        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 newposition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;

        gameObject.transform.position = newposition;




        if (ActionMoveEvent != null)

            ActionMoveEvent();

    }


	private void OnMouseUp(){
		Cursor.visible = true;

		// Up handlers run before the snap back, so they still see the position where the object
		// was dropped.
		if (ActionUpEvent != null)
			ActionUpEvent();
        transform.position = GameManager.Instance.is_old_position;
        Destroy(ob);

        torvatro.Config._change_layer(gameObject, 6);

    }
}
