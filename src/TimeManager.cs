/*
 * Slows game time: timeScale becomes slowdownFactor and fixedDeltaTime scales with it.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {

	
	public float slowdownFactor = 0.05f;
	public float slowdownLength = 2f;

	void Start()
	{

	}
	void Update()
	{
	
	
	}
	
	public void DoSlowmotion()
	{
		Time.timeScale = slowdownFactor;
		Time.fixedDeltaTime = Time.timeScale * .02f;
	
	}

}
