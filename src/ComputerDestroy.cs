/*
 * Handles a hit on a computer target. The first call adds one to the shared extra-task count,
 * shows progress and asks the mission manager to recheck completion. It then tweens for one second
 * to flicker the lcd and leaves the screen off.
 */
using UnityEngine;

public class ComputerDestroy : MonoBehaviour
{
    private bool Firecomplete;
    public GameObject lcd;
	public GameObject MiniMap;
	public bl_MiniMapItem MMIcon;

	public void FireAtComputer()
	{
        // Later hits return here, so each computer raises the count only once.
        if (Firecomplete == true)
        {
            return;
        }
		
		PlayerPref.ExtraTask_achivement = PlayerPref.ExtraTask_achivement + 1;

		if(GameObject.Find("GP_Manager").GetComponent<GP_animation>())
        {
		GameObject.Find("GP_Manager").GetComponent<GP_animation>().ExtraTaskCompleteShow("摧毁目标  " + PlayerPref.ExtraTask_achivement + "/" + PlayerPref.TotalExtraTask);
		}
		
		if(GameObject.Find("GP_Manager").GetComponent<GP_manager>())
        {
		GameObject.Find("GP_Manager").GetComponent<GP_manager>().CheckMissionCompleteCondition();
		}
		
		iTween.ValueTo(this.gameObject, iTween.Hash("from",2, "to",1, "time",1, "onupdate", "UpdateMonitor", "oncomplete", "offlcd"));

		if(PlayerPref.is_apply_chang == true)
        {
		MMIcon.HideItem ();
		MMIcon.DestroyItem (true);
		GameObject.Destroy(MMIcon.gameObject, 1);
        }
		Firecomplete = true;
	}
	
	/// <summary>
	/// The tween calls this on every update and ignores t. Each call flips the renderer, which
	/// makes the flicker.
	/// </summary>
	private void UpdateMonitor (float t) 
	{
		if(lcd.GetComponent<Renderer>().enabled == true)
		{
			lcd.GetComponent<Renderer>().enabled = false;
		}
		else
		{
			lcd.GetComponent<Renderer>().enabled = true;
		}
	}
	
	public void offlcd()
	{
		lcd.GetComponent<Renderer>().enabled = false;
	}
}
