/*
 * Types one mission briefing line into a UI Text letter by letter, with a sound playing. The line
 * comes from flags and the current mission in AllMissionInfo. When it finishes it starts
 * nextTypewriter, so several can run as a chain, and the last one calls delayf a second later to
 * show the flying camera and target text and remove the info object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Typewriter : MonoBehaviour
{
    public float letterDelay =0.02f;
    private string textToWrite;
    private int detailsTypingIndex = 0;
    public Text MissionDetailsTextField;
    public bool doSkip;
    public AudioSource ads;

    public bool doStart;
    public Typewriter nextTypewriter;

    public GameObject info;
    public AllMissionInfo ObAllmissoninfo;
    public bool IsName;
    public bool IsDate;
    public bool IsLocation;
    public bool IsInitialize;

	public GameObject FlyingCamera;

	// Use this for initialization
	void Start () {
        if (doStart)
            StartTyping();
	}
    int counter;
    // Update is called once per frame
    void Update()
    {
    
    
    }

    public void StartTyping()
    {
        ads.Play();
        // The flags are checked in order, so the first one that is true decides the line.
        if (IsName)
        {
            // MissionNo starts at 1, so mission 1 reads index 0.
            textToWrite = "任务: "+ObAllmissoninfo.MissionName[PlayerPref.MissionNo-1];
        }
        else if (IsDate)
        {
            textToWrite = "时间: " + ObAllmissoninfo.MissionDate[PlayerPref.MissionNo - 1];
        }
        else if (IsLocation)
        {
            textToWrite = "地点: " + ObAllmissoninfo.MissionLocation[PlayerPref.MissionNo - 1];
        }
        else if (IsInitialize)
        {
            textToWrite = "初始化任务序列……";
        }
        // Cleared first because the letters are appended to it.
        MissionDetailsTextField.text = string.Empty;
        StartCoroutine(typeText());
    }

    IEnumerator typeText()
    {
        Debug.Log("debug   ");
        int typedLetters =0;

        foreach (char letter in textToWrite.ToCharArray())
        {
            // Setting doSkip ends the coroutine at the next letter, and neither nextTypewriter nor
            // delayf runs.
            if (!doSkip)
            {
                typedLetters++;
                MissionDetailsTextField.text += letter;
                // On the last letter the next typewriter starts at once, while this coroutine
                // still waits letterDelay before it ends.
                if (typedLetters >= textToWrite.Length)
                {
                    Debug.Log("debug   F");
                    ads.Stop();
                    if (nextTypewriter != null)
                    {
                        nextTypewriter.StartTyping();
                    }
                    else
                    {
                        Invoke("delayf", 1f);
                   }
                }
                yield return new WaitForSeconds(letterDelay);

            }
            else
            {
                yield break;
            }

        }
        detailsTypingIndex++;
    }
    public void delayf()
    {
        GameObject GP_Manager = GameObject.Find("GP_Manager").gameObject;
		if (FlyingCamera != null) {
			FlyingCamera.SetActive (true);				
				}

        if (GP_Manager != null)
            GP_Manager.GetComponent<GP_animation>().TargetTaskTextShow();
        // Removes the whole briefing panel once the chain has finished.
        Destroy(info.gameObject);

    }
}
