using UnityEngine;
using UnityEngine.UI;

public class GP_animation : MonoBehaviour
{
	public Canvas m_Canvas;

	public GAui TargetTask;

	public GAui ExtraTaskComplete;

	public Text TxtTargetTask;

	public Text TxtExtraTaskComple;

	private void Awake()
	{
		// Fills in the task text before any show call can display it.
		TxtTargetTask.text = PlayerPref.MissionTask.ToString();
		if (enabled)
		{
			GUIAnimSystem.Instance.m_AutoAnimation = false;
		}
	}

	public void TargetTaskTextShow()
	{
		TargetTask.MoveIn();
		Invoke("TargetTaskTextHide", 10f);
	}

	public void TargetTaskTextHide()
	{
		TargetTask.MoveOut();
	}

	/// <summary>
	/// Calling this again before the hide cancels the earlier pending hide, so the new text shows
	/// its full ten seconds.
	/// </summary>
	public void ExtraTaskCompleteShow(string Task)
	{
		TxtExtraTaskComple.text = Task;
		ExtraTaskComplete.MoveIn();
		CancelInvoke("ExtraTaskCompleteHide");
		Invoke("ExtraTaskCompleteHide", 10f);
	}

	public void ExtraTaskCompleteHide()
	{
		ExtraTaskComplete.MoveOut();
	}
}
