/*
 * Drives an intro panel: newsd plays music, slides the title and skip elements in, activates the
 * mission info object after skiptime seconds and destroys this object one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Info : MonoBehaviour {

	public Canvas m_Canvas;
	public GAui title;
	public GAui skip;
	public AudioSource music;
	public int skiptime=20;
	public GameObject Missioninfosimple;
	// Use this for initialization
	void Start () {
		GUIAnimSystem.Instance.SetGraphicRaycasterEnable( m_Canvas , true );
	}

	void Awake () {
		// Turns off automatic GUI animation so the title and skip elements move in only when newsd
		// is called.
		if( enabled )
		{
			GUIAnimSystem.Instance.m_AutoAnimation = false;
		}
	}

	public void newsd () 
	{
		// With skiptime 20, the mission info appears after 20 seconds and this object is destroyed
		// at 21.
		Invoke ("startotherinfo",skiptime);
		music.Play ();
		title.MoveIn(GUIAnimSystem.eGUIMove.SelfRigth);
		skip.MoveIn(GUIAnimSystem.eGUIMove.SelfBottom);
		Destroy(gameObject,skiptime+1);
	}

	public void startotherinfo(){
		Missioninfosimple.SetActive (true);
	}

	public void skipinfo(){
		// Only cancels the pending activation; the object is still destroyed on schedule.
		CancelInvoke ("startotherinfo");
	}
}
