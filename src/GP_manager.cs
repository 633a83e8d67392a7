/*
 * Runs the in-mission HUD and session flow. Start resets the shared PlayerPref statics for a new
 * mission, loads saved cash, medals, grenades and armor from PlayerPrefs, and fills the texts.
 * Update advances a static timer that either counts up or, when an extra item must be picked,
 * counts down and ends the run through Timeover. Other scripts call public methods such as Health,
 * Ammo, KillEnemy, usegarnade and usearmor, which update both the statics and PlayerPrefs.
 * KillEnemy leads to CheckMissionCompleteCondition and then GameCompleted, while a loss goes
 * through GameOver; both set IsGameOver, which halts Update, pay out cash and freeze time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;


public class GP_manager : MonoBehaviour {
	
	/// <summary>
	/// Copied into the static PlayerPref.is_apply_chang in Start; Hostage reads that flag to decide
	/// whether it looks up this manager at all.
	/// </summary>
	public bool is_apply_change;	
	/// <summary>
	/// The nested serializable classes only group inspector references by panel and hold no logic.
	/// </summary>
	[System.Serializable]
	public class GP_MainC
	{
		public Text TxtCash;
		public Text TxtMedal;
		public Text TxtHealth;
		public Text TxtBulletLeft;
		public Text TxtTime;
		public Text TxtKill;
		public Text TxtAmmo;
		public Text TxtGarnade;
		public Text TxtArmor;
		public Image ImgArmor;
		public Image PowerBar;
		public GameObject crossHair1;
		public GameObject crossCentre;
		public GameObject Menu;
		public GameObject Pause;
		public GameObject Minimap;
		public GameObject FPSMenu;
		public GameObject GlowArmor;

		public GameObject powerbar;
        public GameObject ArmorAds;
		public GameObject healthanimation;
	}
	public GP_MainC GPMain;
	
	[System.Serializable]
	public class Zoom
	{
		public GameObject Zoomimage;		
		public GameObject MainMenu;
		public GameObject Jump;
		public GameObject garnade;
		public GameObject Gun;
		public GameObject MoveInput;		
		public Slider ZoomSlider;
		public Camera WeaponCamera;
	}
	public Zoom GPZoom;
	
	[System.Serializable]
	public class GP_GameComplete
	{
		public Text TxtCash;
		public Text TxtQuest;
		public Text Hint;
		public GameObject Gamecompleted;	
	}
	public GP_GameComplete GPGameCompleted;
	
	[System.Serializable]
	public class GP_GamePause
	{
		public Text hint;
		public GameObject Pause;
		public AudioSource music;
	}
	public GP_GamePause GPGamePause;
	
	[System.Serializable]
	public class GP_GameOver
	{
		public GameObject GameOver;	
		public Text Cash;
		public Text Quest;
		public Text Hint;
	}
	public GP_GameOver GPGameOver;
	
	[System.Serializable]
	public class GP_MissionInfo
	{
		/// <summary>
		/// Minutes allowed for the countdown: Resetvalues copies it to PlayerPref.DefuseBombTime
		/// and Update multiplies it by 60.
		/// </summary>
		public int TotalExtraItemTime;
		/// <summary>
		/// When true, Update shows a countdown instead of elapsed time, and mission completion also
		/// needs TotalExtraItemPick pickups.
		/// </summary>
		public bool IsExtraItemPick;
		public int TotalExtraItemPick;
	}
	public GP_MissionInfo GPMissionInfo;
	WeaponEffects WeaponEffectsComponent;
	/// <summary>
	/// Start value of the armor gauge tween; StartArmor resets it to 1 before each run.
	/// </summary>
	float armortime=1f;
	float minutes;
	float seconds;
	float timeLeft;
	/// <summary>
	/// Seconds elapsed in the current mission, shared as a static; zeroed by Resetvalues and again
	/// after saveTotalTime adds it to the lifetime total.
	/// </summary>
	public static float timer;
	/// <summary>
	/// Last bullet count shown by Ammo; Start sets it one above PlayerPref.BulletLeft so the first
	/// Ammo call always sees a change and writes the text.
	/// </summary>
	int bulletLeft;	
	public AllMissionInfo info;
	/// <summary>
	/// Pool for the random tip on the pause, completion and game-over panels; it needs at least one
	/// entry, since an empty array makes the index 0 lookup fail.
	/// </summary>
	public string[] hints;

	
	// Use this for initialization
	void Start () {
		
		// AudioListener.volume is global and survives scene loads, and Pause, GameCompleted and
		// GameOver set it to 0, so it is restored here.
		AudioListener.volume = 1;
		
		// Reaches the player's weapon effects through the main camera's CameraControl, so a main
		// camera with that component and a linked player must exist when the scene starts.
		WeaponEffectsComponent = Camera.main.GetComponent<CameraControl>()
			.playerObj.GetComponent<FPSPlayer>().WeaponEffectsComponent;
		
		
		// Runs before the HUD texts are filled so the kill count and fov start from fresh values.
		Resetvalues();
		
		PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

		PlayerPref.is_apply_chang=is_apply_change;
		
		// Every slider change becomes the zoom fov through ValueChangeCheck.
		GPZoom.ZoomSlider.onValueChanged.AddListener((float a) => 
		     {
				ValueChangeCheck();
		     });
		
		GPMain.TxtKill.text = PlayerPref.KillEnemy + "/" + PlayerPref.TotalEnemy;
		bulletLeft = PlayerPref.BulletLeft + 1;
		GPMain.TxtCash.text = PlayerPref.TotalDoller.ToString();
		GPMain.TxtMedal.text = PlayerPref.TotalMedal.ToString();
		CrossHairHide();
		// Stores the enemy total under a per-mission key; mission 3 writes "Total Enemy In Mission
		// 3".
		PlayerPrefs.SetInt("Total Enemy In Mission " + PlayerPref.MissionNo,PlayerPref.TotalEnemy);
		PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
		PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
		// The "00" format pads to two digits, so 4 grenades show as 04.
		GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString ("00");
		GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString ("00");
		// Also clears the armor flags and shows the armor ad button when no armor is left.
		ArmorAdsShow ();
	}
	
	/// <summary>
	/// Puts each per-mission static back to its start state: full health, no kills, not paused or
	/// over, and the extra-item settings copied from GPMissionInfo.
	/// </summary>
	void Resetvalues()
	{
		timer = 0;
		PlayerPref.DefuseBombTime = GPMissionInfo.TotalExtraItemTime;
		PlayerPref.isExtraItemPick = GPMissionInfo.IsExtraItemPick;
		PlayerPref.ExtraTask_achivement = 0;
		PlayerPref.TotalExtraTask=GPMissionInfo.TotalExtraItemPick;
		PlayerPref.Fov = 15;
		PlayerPref.Health = 100;
		PlayerPref.KillEnemy = 0;
		PlayerPref.IsGameOver = false;
		PlayerPref.IsGamePause = false;
		PlayerPref.isMinesTextShow=false;
		PlayerPref.isGarnadeThrough = false;
		
	}
	
	public void ValueChangeCheck()
	{
		// Fov is stored as an int, so a slider value of 37.8 becomes 37.
		PlayerPref.Fov = (int)GPZoom.ZoomSlider.value;
		PlayerPref.IsGameOver = false;
		PlayerPref.IsGamePause = false;
	}
	
	
	void Update ()
	{
		
		// Nothing advances while paused or after the mission ends, so the clock stops too.
		if(PlayerPref.IsGameOver || PlayerPref.IsGamePause)
		{			
			return;
		}

		// Update the countdown.
		timer += Time.deltaTime ;

		if(PlayerPref.isExtraItemPick){
			// Example: DefuseBombTime 2 gives 120 seconds; after 115.3 seconds timeLeft is 4.7,
			// shown in red as 0:05.
			timeLeft=(60*(PlayerPref.DefuseBombTime)) - timer;
			// Using timeLeft as its own upper bound only keeps it from going below zero.
			timeLeft = Mathf.Clamp(timeLeft, 0, timeLeft);  // countdown to 0
			minutes = Mathf.Floor(Mathf.Round(timeLeft) / 60f);
			seconds = Mathf.Round(timeLeft) % 60f;
			if(timeLeft<=10)
			{
				GPMain.TxtTime.color=Color.red;
			}
			// When the countdown runs out, the player is killed at the camera position.
			if(timeLeft <=0){
				Timeover(Camera.main.transform.position);
			}
		}
		else{
			// Example: timer 125.4 rounds to 125, giving 2 minutes and 5 seconds, shown as 2:05.
			minutes = Mathf.Floor(Mathf.Round(timer) / 60f);
			seconds = Mathf.Round(timer) % 60f;
		}
		
		// Output the current time
		GPMain.TxtTime.text = string.Format("{0:0}:{1:00}",minutes,seconds);

		//To display the pause window on pressing escape
		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			GPMain.Pause.SetActive(true);
            Time.timeScale = 0;
		}
		
	}
	
	// Timeover 
	public void Timeover(Vector3 point)
	{
		// Deals 200 damage to the object named "FPS Player" and empties the health bar; GameOver
		// runs one second after the explosion effect is spawned.
		GameObject.Find("FPS Player").GetComponent<FPSPlayer>().ApplyDamage(200, null,false);
		Health(0);
		WeaponEffectsComponent.ExplosionEffect(point);
		Invoke("GameOver",1.0f);
	}
	
	// Health
	public void Health(float health)
	{		
		// Stored health is clamped to 0–100 and truncated; each bar's fill is that value divided
		// by 100.
		PlayerPref.Health = (int)Mathf.Clamp(health, 0, 100);  // healt to be lower or upper
	
		// Below 40, the glow bar and health animation replace the plain bar; health 35 shows
		// bar_glow at fill 0.35, while health 40 keeps bar_simple at 0.4.
		if(Mathf.Clamp(Mathf.Round(health),0, 100) >= 40)
		{
			GPMain.powerbar.transform.Find("bar_simple").gameObject.SetActive(true);
			GPMain.powerbar.transform.Find("bar_glow").gameObject.SetActive(false);
			GPMain.healthanimation.SetActive(false);
		}
		else
		{
			GPMain.healthanimation.SetActive(true);
			GPMain.powerbar.transform.Find("bar_simple").gameObject.SetActive(false);
			GPMain.powerbar.transform.Find("bar_glow").gameObject.SetActive(true);
		}
		GPMain.powerbar.transform.Find ("bar_simple").GetComponent<Image> ().fillAmount = PlayerPref.Health * 0.01f;
		GPMain.powerbar.transform.Find ("bar_glow").GetComponent<Image> ().fillAmount = PlayerPref.Health*0.01f;
	}
	
	public void usegarnade()
	{
		// The count is re-read from PlayerPrefs before use, floored at zero after the decrement,
		// and written back.
		PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
		PlayerPref.TotalGrenade -= 1;
		PlayerPref.TotalGrenade = Mathf.Clamp(PlayerPref.TotalGrenade, 0, PlayerPref.TotalGrenade);
		PlayerPrefs.SetInt ("TotalGarnade", PlayerPref.TotalGrenade);
		// Unlike Start and Reset, this text is not padded, so 4 shows as 4 rather than 04.
		GPMain.TxtGarnade.text = Mathf.Clamp(PlayerPref.TotalGrenade, 0, PlayerPref.TotalGrenade) + "";
		
	}
	
	public void usearmor()
	{
		PlayerPref.TotalArmor = PlayerPrefs.GetInt ("TotalArmor");

		// Armor is used only when none is active and at least one is owned; IsPickArmor stays true
		// until armorend clears it, which blocks a second use.
		if(!PlayerPref.IsPickArmor && PlayerPref.TotalArmor >= 1)
        {
			PlayerPref.TotalArmor -= 1;
			PlayerPref.TotalArmor = Mathf.Clamp(PlayerPref.TotalArmor, 0, PlayerPref.TotalArmor);
			PlayerPrefs.SetInt ("TotalArmor", PlayerPref.TotalArmor);
			GPMain.TxtArmor.text = (PlayerPref.TotalArmor).ToString("00");
			// The gauge starts full here, and StartArmor drains it.
			GPMain.ImgArmor.fillAmount = 1f;
			PlayerPref.IsPickArmor = true;
			GPMain.GlowArmor.SetActive(true);
		    gameObject.GetComponent<ExtraItemADs>().armorPick_in();
		}
	}
   /// <summary>
   /// Called at Start and from armorend; resets both armor flags and shows ArmorAds only when the
   /// armor count is zero or less.
   /// </summary>
   public void ArmorAdsShow()
   {
		PlayerPref.IsPickArmor = false;
		PlayerPref.IsStartArmor = false;

		if(PlayerPref.TotalArmor <= 0)
        {      
		   GPMain.ArmorAds.SetActive(true);
		}
		else
		{
			GPMain.ArmorAds.SetActive(false);
		}
		
   }

	public void StartArmor()
	{
		// The upgrade level is set to 3 before it is read, so the drain always lasts 15 seconds.
		PlayerPrefs.SetInt ("upgradearmor", 3);
		float time=PlayerPrefs.GetInt ("upgradearmor")*5;
		armortime = 1f;
		// iTween animates 1 down to 0 over that time, calling UpdateArmor with each value and
		// armorend at the end, both by method name on this object.
		iTween.ValueTo(gameObject , iTween.Hash("from", armortime , "to",armortime*0f , "time",time,"onupdate", "UpdateArmor","oncomplete","armorend"));
	}

	void UpdateArmor(float newvalue)
	{
		GPMain.ImgArmor.fillAmount = newvalue;
	}

	/// <summary>
	/// Ends the armor effect and rechecks the ad button against the remaining armor count.
	/// </summary>
	void armorend()
	{
		PlayerPref.IsPickArmor = false;
		PlayerPref.IsStartArmor = false;
		GPMain.GlowArmor.SetActive(false);
		ArmorAdsShow ();
	}
	
	
	// Ammo
	public void Ammo() 
	{
		// The text is only rewritten when the bullet count has changed since the last call.
		if(bulletLeft != PlayerPref.BulletLeft)
		{
			bulletLeft = PlayerPref.BulletLeft;
			GPMain.TxtAmmo.text = PlayerPref.BulletLeft + "/" + PlayerPref.Ammo;
		}
	}
	
	// KillEnemy
	public void KillEnemy()
	{
		// Expects the caller to have already incremented PlayerPref.KillEnemy; this refreshes the
		// HUD and saved statistics, then checks for completion.
		GPMain.TxtKill.text = PlayerPref.KillEnemy + "/" + PlayerPref.TotalEnemy;
				
		saveTotalEnemiesInMission();
		SaveTotalEnemiesKillInAllMission();
		SaveTotalEnemiesKillByWeapon();
		CheckMissionCompleteCondition();
		// The Target component is optional; when present, it checks whether its area is cleared.
		if(gameObject.GetComponent<Target>()){
			gameObject.GetComponent<Target>().checkClearArea();}
	}
	
	// check missionComplete or not
	public void CheckMissionCompleteCondition()
	{		
		// All mission enemies must be dead; an extra-item mission also needs ExtraTask_achivement
		// to reach TotalExtraItemPick, so 10 of 10 kills with 1 of 2 items does nothing yet.
		if(PlayerPref.KillEnemy >= PlayerPref.TotalEnemy)
		{
			
			if(GPMissionInfo.IsExtraItemPick){
				if (PlayerPref.ExtraTask_achivement>=GPMissionInfo.TotalExtraItemPick){
					if(GameObject.Find("GP_Manager").GetComponent<GP_animation>()){
						GameObject.Find("GP_Manager").GetComponent<GP_animation>().ExtraTaskCompleteHide();}
				ratesusandlevelcompletesave();
				// GameCompleted runs after two seconds and TimeControll after three, both invoked
				// by method name.
				Invoke("GameCompleted",2);
				Debug.Log("(allkill = "+PlayerPref.KillEnemy);
				Invoke("TimeControll",3f);
				}
				// With all enemies down but no item picked yet, the target task text is shown
				// instead.
				if(PlayerPref.ExtraTask_achivement ==0){
					if(GameObject.Find("GP_Manager").GetComponent<GP_animation>()){
						GameObject.Find("GP_Manager").GetComponent<GP_animation>().TargetTaskTextShow();
					}
				}
			}	
			else{
				
				ratesusandlevelcompletesave();
				Invoke("GameCompleted",2);
				Invoke("TimeControll",3f);
			}
		}
	}

	/// <summary>
	/// Offers the rating window when online and not yet rated, then unlocks the next mission:
	/// MissionNo 3 with 2 unlocked stores 4, and mission 5 pins the count at 5.
	/// </summary>
	void ratesusandlevelcompletesave()
	{
		Debug.Log ("RAte us window enter");
		if (Application.internetReachability == NetworkReachability.NotReachable) {
		} else {
			Debug.Log ("Net Available");
			if (PlayerPrefs.GetInt ("IsRate") == 0) {
				
				Debug.Log ("Rateus Available");
				// The coroutine waits in real time, so it still fires after GameCompleted sets
				// timeScale to 0.
				StartCoroutine (EnjoyingWindow_in ());
			}	
		}
		int Total_unlock_levels =  PlayerPrefs.GetInt("Total_unlock_levels");
		if(Total_unlock_levels <= PlayerPref.MissionNo)
		{
			PlayerPrefs.SetInt("Total_unlock_levels", PlayerPref.MissionNo + 1);
		}
		if(PlayerPref.MissionNo==5){
			PlayerPrefs.SetInt("Total_unlock_levels", 5);
		}
	}

	void TimeControll()
	{
		Time.timeScale = 0;
	}
	
	// save enemies killed in each mission
	public void saveTotalEnemiesInMission()
	{
		if(PlayerPref.KillEnemy>PlayerPrefs.GetInt("Total Enemies Kill In Mission"+ PlayerPref.MissionNo))
			{
				PlayerPrefs.SetInt("Total Enemies Kill In Mission"+PlayerPref.MissionNo, PlayerPref.KillEnemy);
			}
	}
	
	/// <summary>
	/// Adds one to the lifetime kill counter; a missing key reads as 0, so the first kill stores 1.
	/// </summary>
	public void SaveTotalEnemiesKillInAllMission()
	{
		int kills = PlayerPrefs.GetInt("Total Enemies Kills In All Missions");
		kills ++;
		PlayerPrefs.SetInt("Total Enemies Kills In All Missions", kills);
	}
	
	/// <summary>
	/// The counter is keyed by the current weapon name appended to the fixed prefix.
	/// </summary>
	public void SaveTotalEnemiesKillByWeapon()
	{
		int kills = PlayerPrefs.GetInt("Total Enemies Kills By Weapon " + PlayerPref.CurrentWeaponName);
		kills ++;
		PlayerPrefs.SetInt("Total Enemies Kills By Weapon " + PlayerPref.CurrentWeaponName, kills);
	}

	/// <summary>
	/// Counts shots by type under "Total " plus the type; only "HeadShot" also plays the headshot
	/// animation.
	/// </summary>
	public void SaveTotalHeadShoot(string shottype)
	{
		int headshot = PlayerPrefs.GetInt("Total " + shottype);
		headshot++;
		if (shottype == "HeadShot") {
			gameObject.GetComponent<ExtraItemADs>().headshoot_in();
		}
		PlayerPrefs.SetInt("Total " + shottype, headshot);
	}
		
	/// <summary>
	/// Adds this mission's seconds to the saved lifetime total, then zeroes timer so a later call
	/// cannot count them twice.
	/// </summary>
	public void saveTotalTime()
	{ 
		PlayerPref.TotalTimePlayed = PlayerPrefs.GetFloat("Total Time Played");
		PlayerPref.TotalTimePlayed += timer;
		PlayerPrefs.SetFloat("Total Time Played",PlayerPref.TotalTimePlayed);
		timer = 0;
		
	}
	
	// mission complete
	public void GameCompleted()
	{
		// Mutes audio, pauses the music and sets IsGameOver so Update stops the clock before the
		// time is saved.
		AudioListener.volume=0;
		GPGamePause.music.Pause ();
		PlayerPref.IsGameOver = true;
		saveTotalTime();
		GPGameCompleted.Gamecompleted.SetActive(true);
		GPMain.Menu.SetActive(false);
		GPMain.Minimap.SetActive(false);
		GPMain.FPSMenu.SetActive(false);

		//To show hint in all game panel	
		GPGameCompleted.Hint.text = hints[Random.Range(0, hints.Length)];
		
		GPGameCompleted.TxtQuest.text = PlayerPref.TotalQuest  + "";
		// Reward is 12 plus 2 per kill: 7 kills add 26 to the saved cash, shown as +26.
		PlayerPref.TotalDoller = PlayerPref.TotalDoller + 12 + (PlayerPref.KillEnemy*2);
		GPGameCompleted.TxtCash.text  = "+" +  (12 + (PlayerPref.KillEnemy*2)); 
		PlayerPrefs.SetInt("TotalDoller",PlayerPref.TotalDoller);
		
		Time.timeScale = 0;
	}
	
	// Reset all data
	public void Reset()
	{
		// Only refreshes the HUD texts from the current statics; no stored value changes.
		GPMain.TxtCash.text = PlayerPref.TotalDoller + "";
		GPMain.TxtMedal.text = PlayerPref.TotalMedal + "";
		GPMain.TxtGarnade.text = PlayerPref.TotalGrenade .ToString("00");
		GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");
	}

	public void CrossHairColer_red()
	{
		if(GPMain.crossHair1.GetComponent<Image>().color != Color.red )
		{
			GPMain.crossHair1.GetComponent<Image>().color = Color.red;				
		}	
		GPMain.crossHair1.GetComponent<Image>().color = Color.red;
	}
	
	public void CrossHairColer_white()
	{
		GPMain.crossHair1.GetComponent<Image>().color = Color.white;
		if(GPMain.crossHair1.GetComponent<Image>().color != Color.white )
		{
			GPMain.crossHair1.GetComponent<Image>().color = Color.white;								
		}
	}
	
	public void CrossHairHide()
	{
		GPMain.crossHair1.SetActive (false);
	}

	public void CrossHairShow()
	{
		GPMain.crossHair1.SetActive (true);
	}
	
	#region Zoom
	
	// Zoom in
	public void Zoom_in1()
	{
		// Hides the on-screen controls while zoomed; Zoom_out shows them again.
		GPZoom.MainMenu.SetActive(false);
		GPZoom.Jump.SetActive(false);
		GPZoom.garnade.SetActive(false);
		GPZoom.Gun.SetActive(false);
		GPZoom.MoveInput.SetActive(false);		
		// After 0.25 seconds the current gun moves to layer 22 and the zoom image appears.
		StartCoroutine(SetLayerOnAll(22,0.25f));		
		// Slider value 25 becomes the zoom fov through the int cast.
		GPZoom.ZoomSlider.value = 25f;
		PlayerPref.Fov = (int)GPZoom.ZoomSlider.value;
		GPMain.crossHair1.GetComponent<Image>().enabled = false;
		GPMain.crossCentre.GetComponent<Image>().enabled = false;
		CrossHairHide();
		
		PlayerPref.IsZoom = true;
	}
	
	// Zoom out
	public void Zoom_out()
	{
		
		PlayerPref.IsZoom = false;		
		GPZoom.Zoomimage.SetActive(false);
		GPZoom.MainMenu.SetActive(true);
		GPZoom.Jump.SetActive(true);
		GPZoom.garnade.SetActive(true);
		GPZoom.Gun.SetActive(true);
		GPZoom.MoveInput.SetActive(true);
		
		// Puts the gun back on layer 8 without the zoom-in delay.
		StartCoroutine(SetLayerOnAll(8,0.0f));
		
		// The weapon camera's fov returns to 90; zooming in does not set this camera.
		GPZoom.WeaponCamera.fieldOfView = 90;
		
		GPMain.crossHair1.GetComponent<Image>().enabled = true;
		GPMain.crossCentre.GetComponent<Image>().enabled = true;
		// The crosshair images are re-enabled, but the crosshair object stays hidden until
		// CrossHairShow.
		CrossHairHide();
	}

	/// <summary>
	/// Waits, then sets the layer on the current gun and each descendant, inactive ones included;
	/// only layer 22 shows the zoom image.
	/// </summary>
	IEnumerator SetLayerOnAll(int layer, float delay)
	{
		yield return new WaitForSeconds(delay);
		GameObject obj = PlayerPref.CurrentGun;		
		CrossHairHide();
		obj.layer = layer;
		foreach(Transform tranObj in obj.GetComponentsInChildren<Transform>(true))
		{
			tranObj.gameObject.layer = layer;
		}
		if(layer == 22)
		{
			GPZoom.Zoomimage.SetActive(true);
		}
		
	}
	
	#endregion
	
	/// <summary>
	/// Writes bullets left over total, such as 12/60, into TxtBulletLeft, unlike Ammo, which fills
	/// TxtAmmo from the statics.
	/// </summary>
	public void Amo(int amo,int bulletleft)
	{
		GPMain.TxtBulletLeft.text = bulletleft+"/"+amo;
	}
	
	// game replay
	public void Replay()
	{
		// Time.timeScale is global and persists across scene loads, so it is restored before the
		// current scene reloads.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
			
	}
	
	// game resume
	public void Resume()
	{
		AudioListener.volume = 1;
		// Music restarts or resumes depending on the saved setting; see musiconnoff.
		musiconnoff();
		Time.timeScale = 1;
		GPMain.Minimap.SetActive(true);
		PlayerPref.IsGamePause = false;
	}
	
	// next level 
	public void NextMission()
	{
		// Unlocks the next mission if needed, copies its task, name and enemy count from
		// AllMissionInfo, then loads the scene whose build index equals the new mission number.
		int nextmission = PlayerPref.MissionNo + 1;
		if(PlayerPrefs.GetInt("Total_unlock_levels") <= PlayerPref.MissionNo)
			PlayerPrefs.SetInt("Total_unlock_levels", PlayerPref.MissionNo + 1);
		PlayerPref.IsComeFromMenu = true;
		info = GameObject.Find("AllMissionInfo").gameObject.GetComponent<AllMissionInfo>();
		
		PlayerPref.LevelNo = nextmission;
		PlayerPref.MissionNo = nextmission;
		// The arrays are zero-based, so moving from mission 2 to 3 reads index 2.
		PlayerPref.MissionTask = info.MissionTask[nextmission-1];
		PlayerPref.MissionName = info.MissionName[nextmission-1];
		PlayerPref.TotalEnemy = info.TotalKillInMission[nextmission-1];
		Debug.Log("Totalkillenmies==  "+PlayerPref.TotalEnemy);
		
		Application.LoadLevel(nextmission);
		PlayerPref.IsComeFromMenu = true;
		
	}
	
	// go to home
	public void Home()
	{
		Time.timeScale = 1;
		// Playtime is saved before leaving, and scene 0 loads with time running again.
		saveTotalTime();
		Application.LoadLevel(0);
	}
	
	public void Pause()
	{
		AudioListener.volume = 0;
		GPGamePause.music.Pause ();
		GPGamePause.hint.text = hints[Random.Range(0, hints.Length)];
		PlayerPref.IsGamePause = true;
		GPMain.Minimap.SetActive(false);

		// Both bottom bars are hidden first so exactly one is shown, chosen by network
		// reachability.
		GameObject Parent=GPGamePause.Pause.transform.Find("Panel").gameObject;
		Parent.transform.Find("BOTTOM").gameObject.SetActive (false);
		Parent.transform.Find("BOTTOM_withoutnet").gameObject.SetActive (false);

		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Parent.transform.Find("BOTTOM_withoutnet").gameObject.SetActive (true);

		}
		else
			{
				Parent.transform.Find("BOTTOM").gameObject.SetActive (true);

			}
		Time.timeScale = 0;
	}

	/// <summary>
	/// setting and unsetting only freeze and resume time; they leave the pause flags untouched.
	/// </summary>
	public void setting()
	{
		Time.timeScale = 0;
	}
	public void unsetting()
	{
		Time.timeScale = 1;
	}

	// gameover
	public void GameOver()
	{
		AudioListener.volume=0;
		// Enables the ColorCorrectionCurves effect on the main camera for the game-over screen.
		Camera.main.transform.GetComponent<ColorCorrectionCurves>().enabled = true;
		GPGamePause.music.Pause ();
		PlayerPref.IsGameOver = true;
		GPMain.Menu.SetActive(false);
		GPMain.Minimap.SetActive(false);
		GPMain.FPSMenu.SetActive(false);
		GPGameOver.GameOver.SetActive(true);

		GPGameOver.Hint.text = hints[Random.Range(0, hints.Length)];
		
		GPGameOver.Quest.text = PlayerPref.TotalQuest+"";
		// Same reward as GameCompleted: 12 plus 2 per kill.
		PlayerPref.TotalDoller = PlayerPref.TotalDoller + 12 + (PlayerPref.KillEnemy*2);
		GPGameOver.Cash.text  = "+" +  (12 + (PlayerPref.KillEnemy*2)); 
		PlayerPrefs.SetInt("TotalDoller",PlayerPref.TotalDoller);
		Time.timeScale = 0;
	}

	
	/// <summary>
	/// This method and magzinefullanimation only forward to ExtraItemADs on the same object, which
	/// must be attached.
	/// </summary>
	public void healthTextanimate()
	{
		gameObject.GetComponent<ExtraItemADs>().healthfull_in();

	}
	public void magzinefullanimation()
	{
		gameObject.GetComponent<ExtraItemADs>().Resetmagzine();
	}
	public void musiconnoff()
	{
		// A saved music setting of 1 calls Play; any other value calls UnPause.
		if(PlayerPrefs.GetInt("music")==1)
		            		GPGamePause.music.Play();
		else
			GPGamePause.music.UnPause();
	}

	IEnumerator EnjoyingWindow_in()
	{
		// Waits 2.7 real seconds before animating the rating window in.
		yield return new WaitForSecondsRealtime (2.7f);
		gameObject.GetComponent<ExtraItemADs> ().EnjoyingWindwoAnimate_in ();
	}

	public void EnjoyingWindow_out()
	{
		gameObject.GetComponent<ExtraItemADs> ().EnjoyingWindwoAnimate_out ();
	}

	/// <summary>
	/// Marks the game as rated so ratesusandlevelcompletesave stops offering the window, opens the
	/// store page for this app's identifier and hides the window.
	/// </summary>
	public void RateUs(string url)
	{
		PlayerPrefs.SetInt ("IsRate", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
		gameObject.GetComponent<ExtraItemADs>().RateusAnimate_out();
	}
}
