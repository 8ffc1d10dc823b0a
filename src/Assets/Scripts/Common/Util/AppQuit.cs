/*
 * Keeps a single persistent instance across scenes that quits the application whenever the escape
 * key is pressed.
 */
using UnityEngine;

public class AppQuit : MonoBehaviour {
	private static AppQuit instance;

	void Awake(){
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy(gameObject);
		}
	}

	void Update () {
		if (Input.GetKeyDown ("escape")) {
			Application.Quit ();
		}
	}
}
