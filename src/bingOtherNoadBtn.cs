/*
 * Hides its object at start if ads were already removed, and registers it so
 * PayManager.noadSuccess can hide it later.
 */
using UnityEngine;

public class bingOtherNoadBtn : MonoBehaviour {

	void Start ()
	{
		int hasnoad = PlayerPrefs.GetInt("pay_noad");
		if(hasnoad == 1)
		{
			gameObject.active = false;
		}
		print("==haspaynoad=="+hasnoad);
		PayManager._instance.noad_bind_object.Add(gameObject, 1);
	}

}
