/*
 * Loads the scene at build index SceneToLoad one second after starting.
 */
using UnityEngine;

public class Splash : MonoBehaviour {


	public int SceneToLoad =1;

	// Use this for initialization
	void Start () {
		Invoke ("GoToMenu", 1.0f);
	}

	void GoToMenu()
	{
		Application.LoadLevel (SceneToLoad); 
	}
}
