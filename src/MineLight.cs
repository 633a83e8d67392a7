/*
 * Pulses a mine's shader power and reports, once, when the player comes within 9 units. Start
 * launches an iTween loop in which increasingPower and decreasingPower start each other on
 * completion, each feeding values between 0.25 and 1 into colorUpdate.
 */
using UnityEngine;

public class MineLight : MonoBehaviour {
	Renderer rend;

	Transform Target;
	private ExtraItemADs Ob_ExtraItemADs;
	private float playerDistance;
	void Start(){
		
		this.rend = gameObject.GetComponent<Renderer>();

		Debug.Log ("pack id   =   " + Application.identifier);
		increasingPower ();
		if (GameObject.Find ("FPS Player")) {
			this.Target = GameObject.Find ("FPS Player").transform;
		}
		if (PlayerPref.is_apply_chang) {
			Ob_ExtraItemADs = GameObject.Find ("GP_Manager").GetComponent<ExtraItemADs> ();
		}
	}

	void colorUpdate(float t){
		rend.material.SetFloat ("_InnerColorPower", t);
	}

	void increasingPower(){
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", 0.25f, "to", 1.0f, "time", 0.35f, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "colorUpdate" ,"oncomplete", "decreasingPower"));
	}

	void decreasingPower(){
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", 1.0f, "to", 0.25f, "time", 0.35f, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "colorUpdate" ,"oncomplete", "increasingPower")); 
	}


	void Update () {
		if (Target == null) {
			return;
		}
		playerDistance = Vector3.Distance (Target.transform.position, transform.position);

		// The static flag is shared by every mine, so once one mine sets it, no mine raises the
		// notice while it stays true.
		if (PlayerPref.isMinesTextShow == false) {
			if (playerDistance <= 9) {
				// Ob_ExtraItemADs is only looked up when is_apply_chang was true at Start, so it
				// can be null here.
				if (Ob_ExtraItemADs != null) {
					Ob_ExtraItemADs.MinesNearby_in ();
				}
				PlayerPref.isMinesTextShow = true;
			}
		}
		
	}
}
