using UnityEngine;

public class onanimComplete : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Relies on child order: 1 is hidden, 3 gets a Rigidbody and so falls under gravity, and the
	/// colliders are turned on only after the animation ends.
	/// </summary>
	void on_animComplete()
	{
		gameObject.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
		gameObject.transform.GetChild(3).gameObject.AddComponent<Rigidbody>();
		gameObject.GetComponent<BoxCollider>().enabled = true;
		gameObject.transform.GetChild(2).gameObject.GetComponent<BoxCollider>().enabled = true;
	}
}
