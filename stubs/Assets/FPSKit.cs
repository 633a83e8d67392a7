// Stand-in for the FPS kit the missions are built on: the camera's links to the player and its
// weapons, the player's hit points (0 to 100, reported to GP_Manager's Health), the weapon in
// hand (the first of the two guns at the start; SwitchGun takes the other) and its ammo (reported
// to GP_Manager's Ammo and Amo), and the enemies' damage: an enemy at 0 hit points dies, counts a
// kill for GP_Manager and the hostage, and is deactivated.
// Nothing is aimed, fired or animated here; the program sends the hits.
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	public GameObject playerObj;
	public GameObject weaponObj;
}

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;
	public WeaponEffects WeaponEffectsComponent;

	public void HealPlayer(float healAmt, bool isHitPoint = false)
	{
		hitPoints = Mathf.Clamp(hitPoints + healAmt, 0, 100);
		Report();
	}

	public void ApplyDamage(float damage, Transform attacker = null, bool isMeleeAttack = false)
	{
		hitPoints = Mathf.Clamp(hitPoints - damage, 0, 100);
		Report();
	}

	void Report()
	{
		GameObject manager = GameObject.Find("GP_Manager");
		if (manager != null)
			manager.GetComponent<GP_manager>().Health(hitPoints);
	}
}

public class WeaponEffects : MonoBehaviour
{
	public void ExplosionEffect(Vector3 position) { Debug.Log("explosion at " + position); }
}

public class PlayerWeapons : MonoBehaviour
{
	public GameObject[] weaponOrder;
	int current;

	void Start() { Select(0); }

	// Puts the gun in hand away and takes the other of the first two weapons.
	public void SwitchGun()
	{
		weaponOrder[current].SetActive(false);
		Select(1 - current);
	}

	void Select(int index)
	{
		current = PlayerPref.CurrentGunIndex = index;
		PlayerPref.CurrentGun = weaponOrder[index];
		PlayerPref.CurrentWeaponName = weaponOrder[index].name;
		weaponOrder[index].SetActive(true);
	}
}

public class WeaponBehavior : MonoBehaviour
{
	public int ammo;
	public int maxAmmo;
	public int bulletsLeft;
	int shownAmmo = -1, shownLeft = -1;

	void OnEnable() { shownAmmo = shownLeft = -1; }

	// The weapon in hand reports its ammo to GP_Manager's HUD when it changes.
	void Update()
	{
		if (ammo == shownAmmo && bulletsLeft == shownLeft)
			return;
		shownAmmo = PlayerPref.Ammo = ammo;
		shownLeft = PlayerPref.BulletLeft = bulletsLeft;
		GameObject manager = GameObject.Find("GP_Manager");
		if (manager != null)
		{
			manager.GetComponent<GP_manager>().Ammo();
			manager.GetComponent<GP_manager>().Amo(ammo, bulletsLeft);
		}
	}
}

public class CharacterDamage : MonoBehaviour
{
	public float hitPoints = 100f;

	public void ApplyDamage(float damage)
	{
		if (hitPoints <= 0)
			return;
		hitPoints -= damage;
		if (hitPoints > 0)
			return;
		PlayerPref.KillEnemy++;
		GameObject manager = GameObject.Find("GP_Manager");
		if (manager != null)
			manager.GetComponent<GP_manager>().KillEnemy();
		GameObject hostage = GameObject.Find("Hostage");
		if (hostage != null)
			hostage.GetComponent<Hostage>().Rescue_hostage();
		gameObject.SetActive(false);
	}
}

public class ExplosiveObject : MonoBehaviour { }
