/*
 * An enemy that checks its distance to Target every frame. Within 30 units it raises animator
 * layer 1 and shows the nearby notice from ExtraItemADs once. Within 3 units it calls Attack and
 * deactivates itself.
 */
using UnityEngine;


public class Suicide : MonoBehaviour
{
	public Transform Target;
	private Animator anim;
	public ExplosiveObject exp_obj;
	private string behavior = "default";
	/// <summary>
	/// Set on the first approach, so the nearby notice fires only once.
	/// </summary>
	private bool is_suiciderNearbyShow;
	private bool isDead;

	private float playerDistance;

	void Start ()
	{

		anim = GetComponent<Animator> ();
		is_suiciderNearbyShow = false;
	}

	void Update ()
	{

		// Once Attack has reached GP_manager, Update does nothing more.
		if (isDead)
						return;
			playerDistance = Vector3.Distance (Target.transform.position, transform.position);
		if (playerDistance < 30) {

			anim.SetLayerWeight (1, 0.3f);
			if (!is_suiciderNearbyShow) {
				is_suiciderNearbyShow = true;
				if(GameObject.Find("GP_Manager").gameObject.GetComponent<ExtraItemADs>())
				{
					GameObject GP_Manager = GameObject.Find("GP_Manager");
					GP_Manager.GetComponent<ExtraItemADs>().ExtraTextShow_in();
				}
			}

		}
		if (playerDistance < 3) {
						Attack ();
								gameObject.SetActive (false);
				}

	}

	public void Attack() {

		if(GameObject.Find("GP_Manager").gameObject.GetComponent<GP_manager>())
		{
			GameObject GP_Manager = GameObject.Find("GP_Manager");
			// Timeover gets this enemy's position. isDead is set only when a GP_manager component
			// is found.
			GP_Manager.GetComponent<GP_manager>().Timeover(transform.position);
			isDead = true;
		}

	}



}
