/*
 * Runs the in-game popups and the restocks of health, ammo, armor, cash, grenades and medals,
 * either paid with cash or granted through rewarded-video callbacks. A cash purchase reloads the
 * balance from PlayerPrefs, checks it, subtracts 100, writes it back, counts the cash label down
 * with iTween and slides in a confirmation panel that hides itself a few seconds later. When cash
 * is short, the lack-of-cash panel opens and time is paused one second later; closing that panel,
 * or a video callback, sets time scale back to 1. Start must run before any ammo method, because
 * it caches the PlayerWeapons component they index into.
 */
using System.Timers;
using UnityEngine;
using UnityEngine.UI;

public class ExtraItemADs : MonoBehaviour
{
	public Canvas m_Canvas;

	public GAui health;

	public GAui Lackofcash;

	public GAui bullets;

	public GAui Cash;

	public GAui AmmoEquiped;

	public GAui armorEquiped;

	public GAui healthEquiped;

	public GAui healthFull;

	public GAui HeadShoot;

	public GAui MagazineFull;

	public GAui FreeGrenade;

	public GAui FreeArmor;

	public GAui EnjoyingWindow;

	public GAui RateusWindow;

	public GAui TextMinesNearby;

	public GAui TextExtraWarning;

	public Text TxtCash;

	public AudioSource counting;

	public AudioSource AudioHeadShoot;

	public AudioSource AudioSwipe;

	public FPSPlayer player;

	public Text TxtAmo;

	public GameObject LackoffCash_Health;

	public GameObject LackoffCash_Bullet;

	public WeaponBehavior Grenade_amo;

	private GameObject weaponObj;

	private WeaponBehavior WeaponBehaviorComponent;

	private PlayerWeapons PlayerWeaponsComponent;

	/// <summary>
	/// Hiding the health panel first also sets time scale to 1. Start then takes the weapon holder
	/// from the main camera's CameraControl, so Camera.main must exist and carry that component.
	/// </summary>
	private void Start()
	{
		healthAnimate_out();
		GUIAnimSystem.Instance.SetGraphicRaycasterEnable(m_Canvas, true);
		Cash.MoveIn();
		weaponObj = Camera.main.transform.GetComponent<CameraControl>().weaponObj;
		PlayerWeaponsComponent = weaponObj.GetComponentInChildren<PlayerWeapons>();
	}

	private void Awake()
	{
		// The animation system's auto-animation flag is cleared only while this component is
		// enabled.
		if (enabled)
		{
			GUIAnimSystem.Instance.m_AutoAnimation = false;
		}
	}

	public void healthAnimate_in()
	{
		// Opening the health or bullet panel freezes gameplay by setting time scale to zero. The
		// matching _out method sets it back to 1.
		Time.timeScale = 0f;
		health.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void healthAnimate_out()
	{
		Time.timeScale = 1f;
		health.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void BulletAnimate_in()
	{
		Time.timeScale = 0f;
		bullets.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void EnjoyingWindwoAnimate_in()
	{
		Debug.Log("enjoying window");
		EnjoyingWindow.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void EnjoyingWindwoAnimate_out()
	{
		EnjoyingWindow.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void RateusAnimate_in()
	{
		RateusWindow.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void RateusAnimate_out()
	{
		RateusWindow.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void bulletAnimate_out()
	{
		Time.timeScale = 1f;
		bullets.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void lackofcash_out()
	{
		// This cancels a pending delaytimetozero. Without it, closing the panel within the
		// one-second delay would be followed by a pause that nothing undoes.
		CancelInvoke("delaytimetozero");
		Time.timeScale = 1f;
		Lackofcash.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void Lackofcashw()
	{
		health.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
		Lackofcash.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
		// The pause comes one second later through delaytimetozero, and lackofcash_out cancels it
		// if it is still pending.
		Invoke("delaytimetozero", 1f);
	}

	private void delaytimetozero()
	{
		Time.timeScale = 0f;
	}

	public void useButon_health()
	{
		// The static balance is refreshed from PlayerPrefs before the check, so the purchase uses
		// the stored value.
		PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
		// When health is 100 or more, only the health-full notice shows and nothing is charged.
		if (PlayerPref.Health < 100)
		{
			if (PlayerPref.TotalDoller >= 100)
			{
				counting.Play();
				// iTween counts the shown cash from the old balance to the new one over one
				// second, calling shopCashAnaimation on each step and stopsound at the end; for
				// example 250 counts down to 150. The stored balance is reduced right away, apart
				// from the animation.
				iTween.ValueTo(gameObject, iTween.Hash("from", PlayerPref.TotalDoller, "to", PlayerPref.TotalDoller - 100, "time", 1.0, "onupdate", "shopCashAnaimation", "oncomplete", "stopsound"));
				PlayerPref.TotalDoller -= 100;
				PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
				healthPick_in();
				// Each 100 spent heals 10.
				player.HealPlayer(10f, false);
			}
			else
			{
				// These two objects choose which message the lack-of-cash panel shows, here the
				// health one.
				LackoffCash_Health.SetActive(true);
				LackoffCash_Bullet.SetActive(false);
				Lackofcashw();
			}
		}
		else
		{
			healthfull_in();
		}
	}

	public void useButon_Bullet()
	{
		PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
		if (PlayerPref.TotalDoller >= 100)
		{
			// The current gun is picked from weaponOrder by PlayerPref.CurrentGunIndex. The top-up
			// goes to the reserve (ammo), not to the loaded bullets.
			weaponObj = PlayerWeaponsComponent.weaponOrder[PlayerPref.CurrentGunIndex];
			WeaponBehaviorComponent = weaponObj.GetComponent<WeaponBehavior>();
			// A top-up that would go past the cap clamps to maxAmmo and charges nothing. With max
			// 30, a reserve of 28 becomes 30 for free, and a reserve of 20 becomes 26 for 100.
			if (WeaponBehaviorComponent.ammo + 6 > WeaponBehaviorComponent.maxAmmo)
			{
				WeaponBehaviorComponent.ammo = WeaponBehaviorComponent.maxAmmo;
				MagazineFull_in();
			}
			else
			{
				WeaponBehaviorComponent.ammo += 6;
				counting.Play();
				iTween.ValueTo(gameObject, iTween.Hash("from", PlayerPref.TotalDoller, "to", PlayerPref.TotalDoller - 100, "time", 1.0, "onupdate", "shopCashAnaimation", "oncomplete", "stopsound"));
				PlayerPref.TotalDoller -= 100;
				PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
				ammoPick_in();
			}
			// The label shows loaded bullets, then the reserve, for example "12/26".
			TxtAmo.text = WeaponBehaviorComponent.bulletsLeft + "/" + WeaponBehaviorComponent.ammo;
		}
		else
		{
			LackoffCash_Health.SetActive(false);
			LackoffCash_Bullet.SetActive(true);
			Lackofcashw();
		}
	}

	/// <summary>
	/// This refreshes the ammo label and shows the magazine-full notice without changing any ammo.
	/// </summary>
	public void Resetmagzine()
	{
		weaponObj = PlayerWeaponsComponent.weaponOrder[PlayerPref.CurrentGunIndex];
		WeaponBehaviorComponent = weaponObj.GetComponent<WeaponBehavior>();
		TxtAmo.text = WeaponBehaviorComponent.bulletsLeft + "/" + WeaponBehaviorComponent.ammo;
		MagazineFull_in();
	}

	private void shopCashAnaimation(float newvalue)
	{
		// The tweened float is cut to an int for display, so 149.6 shows as 149.
		TxtCash.text = (int)newvalue + string.Empty;
		Cash.MoveIn();
	}

	private void stopsound()
	{
		counting.Stop();
	}

	/// <summary>
	/// Each _in popup plays its sound, slides in and schedules its own _out by name through Invoke,
	/// after 3 seconds (2 for the headshot). Invoke runs on scaled time, so a hide scheduled while
	/// time scale is zero waits until time resumes. Renaming a hide method silently breaks its
	/// string call.
	/// </summary>
	public void armorPick_in()
	{
		AudioSwipe.Play();
		armorEquiped.MoveIn();
		Invoke("armorPick_out", 3f);
	}

	public void armorPick_out()
	{
		armorEquiped.MoveOut();
	}

	public void ammoPick_in()
	{
		AudioSwipe.Play();
		AmmoEquiped.MoveIn();
		Invoke("ammoPick_out", 3f);
	}

	public void ammoPick_out()
	{
		AmmoEquiped.MoveOut();
	}

	public void healthPick_in()
	{
		AudioSwipe.Play();
		healthEquiped.MoveIn();
		Invoke("healthPick_out", 3f);
	}

	public void healthPick_out()
	{
		healthEquiped.MoveOut();
	}

	public void healthfull_in()
	{
		AudioSwipe.Play();
		healthFull.MoveIn();
		Invoke("healthFull_out", 3f);
	}

	public void healthFull_out()
	{
		healthFull.MoveOut();
	}

	public void headshoot_in()
	{
		AudioHeadShoot.Play();
		HeadShoot.MoveIn();
		Invoke("headshoot_out", 2f);
	}

	public void headshoot_out()
	{
		HeadShoot.MoveOut();
	}

	public void MagazineFull_in()
	{
		AudioSwipe.Play();
		MagazineFull.MoveIn();
		Invoke("MagazineFull_out", 3f);
	}

	public void MagazineFull_out()
	{
		MagazineFull.MoveOut();
	}

	/// <summary>
	/// This is the rewarded-video health grant: a free heal of 10, or the health-full notice.
	/// Either way it closes the lack-of-cash and health panels, which sets time scale back to 1.
	/// </summary>
	public void HealthAdsByVedioAds()
	{
		if (PlayerPref.Health < 100)
		{
			healthPick_in();
			player.HealPlayer(10f, false);
			lackofcash_out();
			healthAnimate_out();
		}
		else
		{
			lackofcash_out();
			healthAnimate_out();
			healthfull_in();
		}
	}

	public void GetMedalInGame()
	{
		ADManager._instance.showVideo(delegate
		{
			// The callback adds 3 medals to the stored total and updates the medal label through
			// GP_manager's GPMain.
			PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
			PlayerPref.TotalMedal += 3;
			PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
			gameObject.GetComponent<GP_manager>().GPMain.TxtMedal.text = PlayerPref.TotalMedal.ToString();
		});
	}

	public void GetArmorInGame()
	{
		if (ADManager._instance != null)
		{
			ADManager._instance.showVideo(delegate
			{
				// Armor is incremented from the in-memory count, without first reloading it from
				// PlayerPrefs as the cash and medal grants do.
				PlayerPref.TotalArmor++;
				PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
				gameObject.GetComponent<GP_manager>().GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString();
				gameObject.GetComponent<GP_manager>().ArmorAdsShow();
			});
		}
	}

	public void GetCashInGame()
	{
		if (ADManager._instance != null)
		{
			ADManager._instance.showVideo(delegate
			{
				PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
				// One video grants 30 cash, added to the reloaded stored balance.
				PlayerPref.TotalDoller += 30;
				PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
				gameObject.GetComponent<GP_manager>().GPMain.TxtCash.text = PlayerPref.TotalDoller.ToString();
			});
		}
	}

	public void GetGrenadeInGame()
	{
		if (ADManager._instance != null)
		{
			ADManager._instance.showVideo(delegate
			{
				PlayerPref.TotalGrenade++;
				// The grenade count is stored under the key "TotalGarnade", so any read of it must
				// use that same spelling.
				PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
				FreeGrenade_in();
				gameObject.GetComponent<GP_manager>().GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString();
			});
		}
	}

	public void GetMoreHealth()
	{
		if (ADManager._instance != null)
		{
			// HealthAdsByVedioAds is passed as the callback, so the grant logic lives there.
			ADManager._instance.showVideo(HealthAdsByVedioAds);
		}
	}

	public void GetMoreBullet()
	{
		if (ADManager._instance != null)
		{
			ADManager._instance.showVideo(BulletAdsByVedioAds);
		}
	}

	/// <summary>
	/// This gives the same six-round top-up and clamp as useButon_Bullet, without charging. It also
	/// closes the bullet and lack-of-cash panels, which sets time scale back to 1.
	/// </summary>
	public void BulletAdsByVedioAds()
	{
		weaponObj = PlayerWeaponsComponent.weaponOrder[PlayerPref.CurrentGunIndex];
		WeaponBehaviorComponent = weaponObj.GetComponent<WeaponBehavior>();
		if (WeaponBehaviorComponent.ammo + 6 > WeaponBehaviorComponent.maxAmmo)
		{
			WeaponBehaviorComponent.ammo = WeaponBehaviorComponent.maxAmmo;
			bulletAnimate_out();
			MagazineFull_in();
			lackofcash_out();
		}
		else
		{
			WeaponBehaviorComponent.ammo += 6;
			lackofcash_out();
			bulletAnimate_out();
			ammoPick_in();
		}
		TxtAmo.text = WeaponBehaviorComponent.bulletsLeft + "/" + WeaponBehaviorComponent.ammo;
	}

	public void FreeGrenade_in()
	{
		AudioSwipe.Play();
		FreeGrenade.MoveIn();
		Invoke("FreeGrenade_out", 3f);
	}

	public void FreeGrenade_out()
	{
		FreeGrenade.MoveOut();
	}

	public void MinesNearby_in()
	{
		AudioSwipe.Play();
		TextMinesNearby.MoveIn();
		// The target string is spelled Minesnearby_out, with a lowercase n, to match the method
		// below exactly.
		Invoke("Minesnearby_out", 3f);
	}

	public void Minesnearby_out()
	{
		TextMinesNearby.MoveOut();
	}

	public void ExtraTextShow_in()
	{
		AudioSwipe.Play();
		TextExtraWarning.MoveIn();
		Invoke("ExtraTextShow_out", 3f);
	}

	public void ExtraTextShow_out()
	{
		TextExtraWarning.MoveOut();
	}
}
