/*
 * Runs a single scene-persistent purchase manager: pay stores success and failure callbacks, sets
 * isPay and calls a static Java pay method, and orderSuccess, paySuccess or payFalse later report
 * the outcome by item id as a string and clear isPay. Id 0 is the remove-ads item; buying it saves
 * pay_noad in PlayerPrefs and hides the remove-ads button and every object in noad_bind_object.
 * orderSuccess passes other ids to a callback set through register_ordercb.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class PayManager : MonoBehaviour {

	public static PayManager _instance;

	[HideInInspector]
	public Dictionary<GameObject, int> noad_bind_object = new Dictionary<GameObject, int>();
	public GameObject adbtn;
	public GameObject noadtip;
	GameObject payobj;

	System.Action paycallback;
	System.Action paycallbackfalse;

	/// <summary>
	/// Stays true from the Java call until a result method clears it; while it is set, pay1 shows a
	/// toast and starts nothing.
	/// </summary>
	bool isPay = false;

	System.Action<int> register_order_cb;
	bool hasOrder;
	int hasOrderId;

	int curid;

	private void Awake()
	{
		
		print("==Awake==");
		print(_instance);
		//保证唯一性
		if(_instance == null)
		{
			_instance = this;
		}else{
			Destroy(this.gameObject);
		}
		//保证在切换场景时，不被销毁
		DontDestroyOnLoad(this.gameObject);
		// The flag saved by orderCrash in an earlier run is cleared before orderSuccess is
		// replayed, so each saved flag causes one replay.
		if(PlayerPrefs.GetInt("isorderCrash") == 1)
		{
			PlayerPrefs.SetInt("isorderCrash", 0);
			_instance.orderSuccess("");
		}
	}
		
	void Start()
	{
		int hasnoad = PlayerPrefs.GetInt("pay_noad");
		print("===haspaynoad=="+hasnoad);
		if (hasnoad == 1) {
			_instance.hideRemoveAdBt ();
		} 
		if (ADManager._instance.isGuoNei) {
			_instance.hideRemoveAdBt ();
		} 
	

		// Transform.Find returns null when Canvas or PayTest is missing, which makes .gameObject
		// throw here.
		_instance.payobj = this.transform.Find("Canvas").Find("PayTest").gameObject;
		payobj = this.transform.Find("Canvas").Find("PayTest").gameObject;

	}

	public void showRemoveAdBt()
	{
		int hasnoad = PlayerPrefs.GetInt("pay_noad");
		if (hasnoad == 1) {
			_instance.adbtn.SetActive (false);
		} 
		else {
			_instance.adbtn.SetActive (true);
		}
	}
	public void hideRemoveAdBt()
	{
		_instance.adbtn.SetActive (false);
	
	}
		
	public void click_showpay()
	{
		_instance.noadtip.SetActive(true);
	}
	public void click_colsepaytip()
	{
		_instance.noadtip.SetActive(false);
	}
		
	public void clickbtn_noad()
	{

		_instance.pay(0, 2.99f,"Remove advertising",  () => {
			print(_instance.adbtn);
			print(_instance.adbtn.activeSelf);
			_instance.adbtn.SetActive(false);
			_instance.noadtip.SetActive(false);
			PlayerPrefs.SetInt("pay_noad", 1);
			_instance.noadSuccess();
		});
	}

	//点击按钮需要支付时调用
	//id 物品ID
	//gooditem 苹果后台设置的商品名
	//action1 支付成功回调
	public void pay1(int id, float price, string gooditem, System.Action action1)
	{
		if(_instance.isPay)
		{ 
			if (ADManager._instance.isGuoNei) {
				ADManager._instance.androidToast ("在支付过程中，如果长时间没有响应，退出游戏，重新进入查看支付是否成功");
			} 
			else {
				ADManager._instance.androidToast ("In the process of payment, if there is no response for a long time, exit the game and re-enter to check whether the payment is successful");
			}
			
			return;
		}

		_instance.paycallback = action1;
		isPay = true;


		// The Java class name comes from ADManager, and the static method receives id, price and
		// product name in that order.
		AndroidJavaClass jc = new AndroidJavaClass(ADManager._instance.calssl);
		jc.CallStatic("pay", new object[] {id, price, gooditem});// 开启支付
	}

	//点击按钮需要支付时调用
	//id 物品ID
	//gooditem 苹果后台设置的商品名
	//action1 支付成功回调
	public void pay(int id, float price, string gooditem, System.Action action1, System.Action payfalsecb = null)
	{ 
		_instance.paycallbackfalse = payfalsecb;

		_instance.pay1 ( id,  price,  gooditem,action1);

		PlayerPrefs.SetInt("cur_orderid", id);
		print ("==orderSuccess=id=" + PlayerPrefs.GetInt("cur_orderid", 0));
	}

	//订单成功时，游戏自动调用的
	public void register_ordercb(System.Action<int> rocb)
	{
		// If an order arrived before any callback was registered, it is delivered at once and
		// consumed. Otherwise the callback waits for orderSuccess and replaces any earlier one.
		if(_instance.hasOrder)
		{
			rocb(hasOrderId);
			_instance.hasOrder = false;
		}else
		{
			_instance.register_order_cb = rocb;
		}
	}

	//当本地没网时，网络出现中断时，应该立即调用，用以在网络马上回来时，会马上联网，并验证是否支付成功
	//已经断开时，一定要调用，否则会提示未买
	public void orderCrash()
	{
		PlayerPrefs.SetInt("isorderCrash", 1);
	}






	//支付成功回调 异步方法
	public void orderSuccess(string id)
	{
		int _id = int.Parse(id);
		hasOrderId = _id;
		hasOrder = true;
		// Example: "0" hides the button and tip, saves pay_noad = 1 and hides the bound objects.
		// "5" is passed as 5 to register_order_cb if one is registered.
		if(_id == 0)
		{
			
			_instance.hideRemoveAdBt();
			_instance.noadtip.SetActive(false);
			PlayerPrefs.SetInt("pay_noad", 1);
			_instance.noadSuccess();
		}else{
			if(_instance.register_order_cb != null)
			{
				_instance.register_order_cb(_id);
			}
		}
		
		_instance.isPay = false;
		print("==orderSuccess=id="+id);
	}
	//当支付成功时，游戏会自动调用这个方法，无论在支付前存不存在order
	//删除掉所有已经绑定对其物品
	public void noadSuccess()
	{

		foreach (var go in _instance.noad_bind_object)
		{
			go.Key.SetActive(false);
		}
	}

	//支付成功回调	异步方法
	public void paySuccess(string id)
	{
		_instance.isPay = false;
		ADManager._instance.androidToast("购买成功");
		// The success callback runs only while a GameObject named PayManager exists in the scene.
		// Otherwise only a message is printed.
		if(GameObject.Find("PayManager") == null)
		{
			print("没有找到PayManager");
		} else {
			_instance.paycallback();
		}

	}

	//支付失败回调	异步方法
	public void payFalse(string id)
	{
		_instance.isPay = false;
		ADManager._instance.androidToast("购买失败");
		print("==payFalse==");
		if(_instance.paycallbackfalse != null)
		{
			_instance.paycallbackfalse();
		}
	}

}
