/*
 * Registers its object with PayManager so it is hidden once ads are removed, and Pay buys item 0
 * and then saves pay_noad and hides every registered object.
 */
using UnityEngine;

public class noads_pay : MonoBehaviour {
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

	public void Pay()
	{
		PayManager._instance.pay(0, 2.99f, "Remove advertising", () => {
			PlayerPrefs.SetInt("pay_noad", 1);
			PayManager._instance.noadSuccess();
		});
	}
}
