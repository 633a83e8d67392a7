// The "Mainmenu" scene: the ad and payment managers, kept across scenes, and the menu.
using UnityEngine;

static class MainmenuScene
{
	public static void Build()
	{
		BuildServices();
	}

	// "ADManager" and "PayManager" keep themselves across scenes; a later copy destroys itself.
	static void BuildServices()
	{
		GameObject ads = Kit.Obj("ADManager");
		ads.AddComponent<ADManager>().Locale_area = ADManager.gnhw.EN;
		GameObject adCanvas = Kit.Obj("ADCanvas", ads);
		adCanvas.AddComponent<Canvas>();
		Kit.Obj("Image", adCanvas, false);
		GameObject adTest = Kit.Obj("ADTest", adCanvas);
		Kit.Obj("InsertTest", adTest, false);
		new GameObject("bannerTest", typeof(RectTransform)).transform.SetParent(adTest.transform, false);
		Kit.Obj("videoTest", adTest, false);
		Kit.Obj("gameCenterDialog", adTest, false);

		GameObject pay = Kit.Obj("PayManager");
		PayManager payManager = pay.AddComponent<PayManager>();
		GameObject payCanvas = Kit.Obj("Canvas", pay);
		payCanvas.AddComponent<Canvas>();
		Kit.Obj("PayTest", payCanvas, false);
		payManager.adbtn = Kit.Obj("adbtn", payCanvas);
		payManager.adbtn.AddComponent<noads_pay>();
		payManager.noadtip = Kit.Obj("noadtip", payCanvas, false);
		Kit.Obj("noadbtn2", payCanvas).AddComponent<bingOtherNoadBtn>();
	}
}
