/*
 * Starts an asynchronous load of a chosen level, first copying its mission data into PlayerPref
 * statics and showing its loading slider, which Update then fills from the load progress.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

    private AsyncOperation async;
   bool is_open_scene;
   public AllMissionInfo info;
	void Start ()
    {
        is_open_scene = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(is_open_scene)
        PlayerPref.Menu_Loading.value = async.progress;     
	}
    /// <summary>
    /// StartCoroutine runs this up to the yield at once, so async is set before Update reads it.
    /// </summary>
    IEnumerator LoadScene(int levelno)
    {
        async = Application.LoadLevelAsync(levelno);
        yield return async;   
    }
    public void LoadLevel(int levelno)
    {
        PlayerPref.LevelNo = levelno;
        PlayerPref.MissionNo = levelno;
        // Arrays use levelno - 1 while the scene loads by build index levelno: level 3 loads index
        // 3 with entry 2's data.
        PlayerPref.Menu_Loading = gameObject.GetComponent<MM_manager>().OBLevelselection.LoadingSlder[levelno - 1];
        PlayerPref.MissionTask = info.MissionTask[levelno - 1];
        PlayerPref.MissionName = info.MissionName[levelno - 1];
        PlayerPref.TotalEnemy = info.TotalKillInMission[levelno - 1];
        gameObject.GetComponent<MM_manager>().OBLevelselection.LoadingSlder[levelno - 1].gameObject.SetActive(true);
        is_open_scene = true;
        StartCoroutine(LoadScene(levelno));
        PlayerPref.IsComeFromMenu = true;
    }
}
