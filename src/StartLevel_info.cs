/*
 * Chooses the level intro once the scene starts: from the menu, missions 1 and 2 get the level-one
 * panel and others the generic panel; otherwise it shows the target text and flying camera right
 * away.
 */
using UnityEngine;

public class StartLevel_info : MonoBehaviour {

	public GameObject Level_One_info;
	public GameObject other_level_info;
	public GameObject FlyingCamera;
	// Use this for initialization
	void Start () {

		Debug.Log("mission no = " +PlayerPref.MissionNo+"  come from menu " + PlayerPref.IsComeFromMenu);
		if (PlayerPref.IsComeFromMenu) {
						if (PlayerPref.MissionNo == 1 || PlayerPref.MissionNo == 2) {
								Level_One_info.SetActive (true);
								// Info.newsd runs 0.05 s later, after the panel has been switched
								// on.
								Invoke ("leveloneinfo", 0.05f);
						} else {
								other_level_info.SetActive (true);
						}
				} else {
						gameObject.GetComponent<GP_animation> ().TargetTaskTextShow ();
						if (FlyingCamera)
								FlyingCamera.SetActive (true);
				}
		// Cleared so that a later load of the scene takes the non-menu branch.
		PlayerPref.IsComeFromMenu = false;
	}
	
	void leveloneinfo()
	{
		Level_One_info.GetComponent<Info>().newsd ();
	}
}
