using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Keeps the music playing across scene loads; Unity applies this only to root objects.
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
