// Stand-in for 2D Toolkit's tk2dButton and tk2dSpriteAnimator, written from the scripts' calls.
using UnityEngine;

/// <summary>
/// A button: pressed while enabled, it sends ActionDown to targetObject, so an IEnumerator handler
/// runs as a coroutine. The object needs a collider for the pointer to find it.
/// </summary>
public class tk2dButton : MonoBehaviour
{
    public Camera viewCamera;
    public GameObject targetObject;
    public string ActionDown = "";

    void OnMouseDown()
    {
        if (enabled && targetObject && ActionDown != "") targetObject.SendMessage(ActionDown);
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing = true;
    public void Stop() { Playing = false; }
}
