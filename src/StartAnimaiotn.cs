/*
 * Plays the named Animator state at start and, if a Gun is assigned, hides it for 32 seconds.
 */
using UnityEngine;

public class StartAnimaiotn : MonoBehaviour {

	private Animator anim;
	public string anim_name;
	public GameObject Gun;

	void Start ()
	{
		
		anim = this.gameObject.GetComponent<Animator> ();
		anim.Play (anim_name);

		if (Gun != null) {
			Gun.SetActive (false);
			Invoke ("gunshow", 32f);
		}
	}

	void gunshow(){
		Gun.SetActive (true);
	}
}
