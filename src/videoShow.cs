/*
 * Grants rewards after rewarded videos. Each Get method asks ADManager to play a video, and its
 * completion delegate reads a counter from PlayerPrefs, adds the reward, saves it, mirrors it into
 * PlayerPref's static fields and updates texts in mm_Manager. The delegate also sets
 * PlayerPref.RewardedBonusType, which HandleRewardBasedVideoRewarded uses to show the reward panel
 * with the matching icon and text. Nothing happens when ADManager._instance is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class videoShow : MonoBehaviour {
	public MM_manager mm_Manager;
	public GameObject RewardAds_panal;
	public GameObject RewardAds;
	/// <summary>
	/// Only GetMoreCash sets this, so the cash message shows the amount of the latest cash reward.
	/// </summary>
	int GetCashNum;

	public void GetMoreCash(int Count =15)
	{
		
		if (ADManager._instance != null) {
			ADManager._instance.showVideo (delegate {
				// This is stored before HandleRewardBasedVideoRewarded runs because the Cash case
				// reads it for its text. Example: Count 15 with 100 saved under TotalDoller saves
				// and shows 115, and the text ends in 15.
				GetCashNum= Count;
				PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
				PlayerPref.TotalDoller += Count;
				PlayerPrefs.SetInt ("TotalDoller", PlayerPref.TotalDoller);
				PlayerPref.RewardedBonusType = "Cash";
				HandleRewardBasedVideoRewarded ();
				mm_Manager.OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString ();
				mm_Manager.OBStore.TxtCash.text = PlayerPref.TotalDoller.ToString ();
			});
		} 
	}
	public void GetMoreMedal(int Count = 3)
	{
		if (ADManager._instance != null) {
			ADManager._instance.showVideo (delegate {
				// The saved value is the base and replaces whatever the static field held.
				PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");
				PlayerPref.TotalMedal +=Count;
				PlayerPrefs.SetInt ("TotalMedal", PlayerPref.TotalMedal);
				PlayerPref.RewardedBonusType = "Medal";
				HandleRewardBasedVideoRewarded ();
				mm_Manager.OBWeapon.TxtTotalMedal.text = PlayerPref.TotalMedal.ToString ();
				mm_Manager.OBStore.TxtMedal.text = PlayerPref.TotalMedal.ToString ();
			});
		}
	}
	public void GetArmor()
	{
		
		if (ADManager._instance != null) {
			ADManager._instance.showVideo (delegate {
				PlayerPref.TotalArmor = PlayerPrefs.GetInt ("TotalArmor");
				PlayerPref.TotalArmor ++;
				PlayerPrefs.SetInt ("TotalArmor", PlayerPref.TotalArmor);
				PlayerPref.RewardedBonusType = "Armor";
				HandleRewardBasedVideoRewarded ();
				mm_Manager.OBWeapon.TxtTotalArmor.text = PlayerPref.TotalArmor.ToString ();
			});
		}
	}
	public void GetGarnade()
	{
		
		if (ADManager._instance != null) {
			ADManager._instance.showVideo (delegate {
				// The saved key is TotalGarnade while the reward type string is Grenade. Changing
				// the key would lose existing saves, and changing the type string would break the
				// switch match.
				PlayerPref.TotalGrenade = PlayerPrefs.GetInt ("TotalGarnade");
				PlayerPref.TotalGrenade ++;
				PlayerPrefs.SetInt ("TotalGarnade", PlayerPref.TotalGrenade);
				PlayerPref.RewardedBonusType = "Grenade";
				HandleRewardBasedVideoRewarded ();
				mm_Manager.OBWeapon.TxtTotalGarnade.text = PlayerPref.TotalGrenade.ToString ();
			});
		}
	}
	public void HandleRewardBasedVideoRewarded()
	{
		
		
		// Each case turns on the panel, sets RewardText and activates exactly one of the four
		// icons under RewardAds. Any other type shows nothing.
		switch (PlayerPref.RewardedBonusType) {
		case "Cash":
			RewardAds_panal.SetActive(true);
		// Transform.Find returns null for a missing child, so renaming RewardText or an icon makes
		// these lines throw.
		RewardAds.transform.Find("RewardText").GetComponent<Text>().text = "现金 + "+GetCashNum;
			RewardAds.transform.Find("grenade").gameObject.SetActive(false);
			RewardAds.transform.Find("armor").gameObject.SetActive(false);
			RewardAds.transform.Find("medal").gameObject.SetActive(false);
			RewardAds.transform.Find("cash").gameObject.SetActive(true);
			break;
		case "Medal":
			RewardAds_panal.SetActive(true);
		RewardAds.transform.Find("RewardText").GetComponent<Text>().text = "勋章 + 3";
			RewardAds.transform.Find("grenade").gameObject.SetActive(false);
			RewardAds.transform.Find("armor").gameObject.SetActive(false);
			RewardAds.transform.Find("medal").gameObject.SetActive(true);
			RewardAds.transform.Find("cash").gameObject.SetActive(false);
			break;
		case "Grenade":
			RewardAds_panal.SetActive(true);
		RewardAds.transform.Find("RewardText").GetComponent<Text>().text = "手榴弹 + 1";
			RewardAds.transform.Find("grenade").gameObject.SetActive(true);
			RewardAds.transform.Find("armor").gameObject.SetActive(false);
			RewardAds.transform.Find("medal").gameObject.SetActive(false);
			RewardAds.transform.Find("cash").gameObject.SetActive(false);
			break;
		case "Armor":
			RewardAds_panal.SetActive(true);
		RewardAds.transform.Find("RewardText").GetComponent<Text>().text = "护甲 + 1";
			RewardAds.transform.Find("grenade").gameObject.SetActive(false);
			RewardAds.transform.Find("armor").gameObject.SetActive(true);
			RewardAds.transform.Find("medal").gameObject.SetActive(false);
			RewardAds.transform.Find("cash").gameObject.SetActive(false);
			break;
		default:		
			break;

		}
	}
}
