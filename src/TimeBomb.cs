/*
 * A bomb with a countdown that the player defuses by looking at it. Update counts down from
 * TimeLimit, shows mm:ss, and casts a 5-unit ray from the Weapon Camera. While the ray hits a
 * "timeBomb" collider within 6 units, an iTween value tween drives the dash progress bar. When the
 * tween completes, EndDefusingBomb counts an extra task, notifies GP_Manager and plays effects,
 * and two seconds later EndBomb shows the defused text.
 */
using UnityEngine;

public class TimeBomb : MonoBehaviour {
	public TextMesh TxtTimeBump;
	private float minutes;
	private float seconds;
	/// <summary>
	/// This default holds only until settime runs 0.05 s after Start.
	/// </summary>
	private float TimeLimit = 5;
	private float timer;
	private float timeLeft;
	public AudioSource AsBombDifuse;
	private bool IsBombDefused;
	private Camera mainCamera;
	public GameObject SparkEffect;
	public GameObject TxtDiffuse;
	/// <summary>
	/// Start value of the tween. UpdateDefusingBomb overwrites it with each tween value, so a
	/// restarted tween resumes from that point and lasts half of it. For example, the first attempt
	/// runs 6 to 1 over 3 s, and if it stops at 3.5 the next runs 3.5 to 1 over 1.75 s.
	/// </summary>
	private float defusetime = 6;
	public TextMesh Bar;
	public AudioSource aSource;
	private float playerDistance;
    private Transform Target;
    private float vl;
	public bl_MiniMapItem MMIcon;
	private bool IsStartDefusingBomb;

	void Start () {
		timer = 0;
		if (GameObject.Find ("Weapon Camera")) {
						mainCamera = GameObject.Find ("Weapon Camera").gameObject.GetComponent<Camera> ();
				
						
				}
		Target = mainCamera.transform;
		Invoke ("settime", 0.05f);
	}
	void settime()
	{
		// DefuseBombTime is in minutes: a value of 2 gives 120 s.
		TimeLimit = 60 * PlayerPref.DefuseBombTime;
	}
	// Update is called once per frame
	void Update () {
		if (timeLeft <= 0) {
			TxtTimeBump.text = string.Format ("{0:00}:{1:00}",0,0);
		}
		if (IsBombDefused) {
			return;
		}
		timer += Time.deltaTime;
		timeLeft = TimeLimit - timer;
		// Keeps timeLeft from going below zero once timer passes TimeLimit.
		timeLeft = Mathf.Clamp(timeLeft, 0, timeLeft);
		 // Rounding before splitting makes 59.6 s show as 01:00: round gives 60, floor(60/60) is 1
		 // and 60 % 60 is 0.
		 minutes = Mathf.Floor(Mathf.Round(timeLeft) / 60);
		 seconds = Mathf.Round(timeLeft) % 60;
		TxtTimeBump.text = string.Format ("{0:00}:{1:00}",minutes,seconds);
		playerDistance = Vector3.Distance (Target.transform.position, transform.position);
		RaycastHit hit;
		
		if (mainCamera != null) {
			if (Physics.Raycast (mainCamera.transform.position, mainCamera.transform.forward, out hit, 5f)) {
				if (hit.collider.tag == "timeBomb" && playerDistance < 6) {
					// The flag stops a new tween from starting on every frame the player keeps
					// looking at the bomb.
					if (!IsStartDefusingBomb) {
						IsStartDefusingBomb = true;

						iTween.ValueTo (gameObject, iTween.Hash ("from", defusetime, "to", 1, "time", defusetime * 0.5f, "onupdate", "UpdateDefusingBomb", "oncomplete", "EndDefusingBomb"));
							} 
						
					
				} else {
					// Reached only when the ray hits some other collider or the player is 6 or
					// more units away. Progress stays in defusetime.
					if (IsStartDefusingBomb) {
						iTween.Stop (gameObject);
						IsStartDefusingBomb = false;
					}
				}
			
			}
		}
	}
	void StartDefusingBomb()
	{
		IsStartDefusingBomb = true;
	}
	void EndDefusingBomb()
	{
		PlayerPref.ExtraTask_achivement++;
		
		if(GameObject.Find("GP_Manager").GetComponent<GP_animation>())
		{
			GameObject.Find("GP_Manager").GetComponent<GP_animation>().ExtraTaskCompleteShow("拆除炸弹  "+ PlayerPref.ExtraTask_achivement + "/" + PlayerPref.TotalExtraTask);
			
		}
		
		if(GameObject.Find("GP_Manager").GetComponent<GP_manager>())
		{
			GameObject.Find("GP_Manager").GetComponent<GP_manager>().CheckMissionCompleteCondition();
		}
		
		
		if (AsBombDifuse) {			
			AsBombDifuse.Play ();
		}
		gameObject.GetComponent<AudioSource> ().enabled = false;
		// From here on, Update stops counting down and stops raycasting.
		IsBombDefused = true;
		TxtTimeBump.text ="STOP";
		Bar.text =string.Empty;
		SparkEffect.SetActive (true);
		// The minimap icon is removed only when PlayerPref.is_apply_chang is set.
		if (PlayerPref.is_apply_chang) {
			MMIcon.HideItem ();
						MMIcon.DestroyItem (true);
						Destroy (MMIcon.gameObject, 1);
				}
		Invoke ("EndBomb", 2);

	

	}
	void EndBomb()
	{
		TxtDiffuse.SetActive (true);
		SparkEffect.SetActive (false);
		TxtTimeBump.text =string.Empty;
	}
	void UpdateDefusingBomb(float t)
	{
		defusetime = t;
		// The tween value is truncated, so 5.7 shows five dashes.
		switch ((int)t) {
		case 6:
			Bar.text ="------";
			break;
		case 5:
			Bar.text ="-----";
			break;
		case 4:
			Bar.text ="----";
			break;
		case 3:
			Bar.text ="---";
			break;
		case 2:
			Bar.text ="--";
			break;
		case 1:
			Bar.text ="-";
			break;
		case 0:
			Bar.text =string.Empty;
			break;
		

		
		}

	}
	
	

}
