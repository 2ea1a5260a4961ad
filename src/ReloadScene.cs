/*
 * Reloads the active scene by build index from an on-screen button or the R key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadScene : MonoBehaviour {
	void OnGUI () {
		if(GUILayout.Button("Reload")){
			Reload();
		}
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.R)){
			Reload();
		}
	}

	void Reload () {
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
}
