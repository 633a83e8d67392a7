// Stand-in for the GUI Animator asset (GAui, GUIAnimSystem): MoveIn shows the element and MoveOut
// hides it, at once; nothing is animated and taps reach every shown element. An element built
// shown with startHidden waits off screen, as the asset's do: its scripts start with the scene,
// then it hides in the first frame's Update until it is moved in.
using UnityEngine;

public class GAui : MonoBehaviour
{
	public bool startHidden;

	void Update()
	{
		if (startHidden)
			MoveOut();
	}

	public void MoveIn() { startHidden = false; gameObject.SetActive(true); }
	public void MoveIn(GUIAnimSystem.eGUIMove howToMove) { MoveIn(); }
	public void MoveOut() { gameObject.SetActive(false); }
	public void MoveOut(GUIAnimSystem.eGUIMove howToMove) { MoveOut(); }
}

public class GUIAnimSystem : MonoBehaviour
{
	public enum eGUIMove { Self, SelfAndChildren, SelfRigth, SelfBottom }

	static GUIAnimSystem instance;
	public bool m_AutoAnimation = true;

	public static GUIAnimSystem Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("GUIAnimSystem").AddComponent<GUIAnimSystem>();
			return instance;
		}
	}

	public void SetGraphicRaycasterEnable(Canvas canvas, bool b) { }
}
