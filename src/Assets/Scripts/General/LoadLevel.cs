/*
 * Loads the scene at build index SceneToLoad when LevelLoader is called.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public int SceneToLoad;

	public void LevelLoader()
	{
		Application.LoadLevel(SceneToLoad);
	}
}
