/*
 * Starts loading the Mainmenu scene asynchronously whenever this component is disabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeShowMM : MonoBehaviour {
	void OnDisable () {
		SceneManager.LoadSceneAsync("Mainmenu");
	}
}
