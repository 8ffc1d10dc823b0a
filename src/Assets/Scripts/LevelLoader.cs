/*
 * Static wrappers that load a scene by build index or name, or reload the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader {

	public static void LoadLevel (int level) {
		SceneManager.LoadScene (level);
	}

	public static void LoadLevel (string level) {
		SceneManager.LoadScene (level);
	}

	public static void Reload () {
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}
}
