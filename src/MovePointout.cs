/*
 * Bobs the object forever: uptodown and downtoup each tween y by 5 units over 0.25 seconds and
 * start the other when done.
 */
using UnityEngine;

public class MovePointout : MonoBehaviour {

	float from_value;
	float to_value;

	void Start () {
		uptodown();
	}

	void updatefunction(float t){
		Vector3 newPos = transform.position;
		newPos.y = t;
		transform.position = newPos; 
	}

	void uptodown(){

		// Reading the current y on each leg means any drift from other movement carries into the
		// next leg.
		from_value = this.gameObject.transform.position.y;
		to_value = this.gameObject.transform.position.y - 5;

		iTween.ValueTo (this.gameObject, iTween.Hash ("from", from_value, "to", to_value, "time", 0.25f, "onupdate", "updatefunction" ,"oncomplete", "downtoup"));
	}
		
	void downtoup(){
		from_value = this.gameObject.transform.position.y;
		to_value = this.gameObject.transform.position.y + 5;

		iTween.ValueTo (this.gameObject, iTween.Hash ("from", from_value, "to", to_value, "time", 0.25f, "onupdate", "updatefunction" ,"oncomplete", "uptodown"));
	}
}
