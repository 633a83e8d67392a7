/*
 * Plays the Animator state named by AnimationNamme when the object starts.
 */
using UnityEngine;

public class StartAnimaton : MonoBehaviour {

	private Animator anim;
	public string AnimationNamme;

	void Start () {
		
		anim = this.gameObject.GetComponent<Animator> ();
		anim.Play (AnimationNamme);
	}	
}
