using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class Main_Scene : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        // Runs once when the scene starts, so DorbeVan.ShowChartboost is called on every entry to
        // this scene.
        DorbeVan.ShowChartboost();
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}
    void play()
    {        
        // Loads by scene name, so the string must match a scene added to the build.
        SceneManager.LoadScene("selection_scene");
    }
}
