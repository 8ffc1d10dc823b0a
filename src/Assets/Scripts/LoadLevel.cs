/*
 * A component, so UI events can load a scene by index or name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using elvin.characters.elvin;

public class LoadLevel : MonoBehaviour {
	
	public void Load (int level) {
		LevelLoader.LoadLevel(level);
	}
	
	public void Load (string level) {
		LevelLoader.LoadLevel(level);
	}
}
