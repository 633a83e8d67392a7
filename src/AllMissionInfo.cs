using UnityEngine;

public class AllMissionInfo : MonoBehaviour {

	/// <summary>
	/// Public arrays set in the Inspector; this class holds no logic.
	/// </summary>
	public string[] MissionName;
	public string[] MissionTask;
    public string[] MissionDate; 
    public string[] MissionLocation;
	
	public int[] TotalKillInMission;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
