/*
 * Bobs the object 0.2 units below its start and back forever, half a second each way, with z set
 * to 0.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y - .2f, 0), "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));


    }
}
