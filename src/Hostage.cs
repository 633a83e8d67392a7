/*
 * Moves a hostage with a NavMeshAgent and Animator. Rescue_hostage counts calls, and once
 * RescueAfterKillEnemies is reached, Update sends the hostage running to Target. Near Target it
 * idles and stops. Die plays the death animation, removes the body and, when the GP_Manager was
 * found at start, triggers its GameOver.
 */
using UnityEngine;

public class Hostage : MonoBehaviour 
{
	UnityEngine.AI.NavMeshAgent agent;
	
	/// <summary>
	/// Set to "Fredom" by Rescue_hostage and to "ReachToTargetPosition" near the target; Update
	/// handles each once, then resets it to "default".
	/// </summary>
	string behavior = "default"; 	// default, Waiting, Fredom , ReachToTargetPosition
	/// <summary>
	/// Number of Rescue_hostage calls needed before the hostage runs.
	/// </summary>
	public int RescueAfterKillEnemies = 2;
	
	public Transform Target;		// Target object of hostage 
	public Transform Player;		// Player position 
	Animator anim;
	bool isDead;
	GP_manager Ob_GPmanager;
	
	float playerDistance;
	float TargetDistance;
	int KillEnemies;
	// Use this for initialization
	void Start () 
	{
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();	
		anim = GetComponent<Animator>();
		// The manager is looked up only when this flag is set; otherwise ShowWindowGameover does
		// nothing.
		if(PlayerPref.is_apply_chang)
			Ob_GPmanager=GameObject.Find("GP_Manager").GetComponent<GP_manager>();

		anim.SetLayerWeight(1, 1.0f);
	}
	
	void Update ()
	{
		
		if(isDead)
		{
			return;
		}
		
		playerDistance = Vector3.Distance(Player.transform.position, transform.position);
		TargetDistance = Vector3.Distance(Target.transform.position, transform.position);
		
		// Within 1 unit of Target the hostage idles and its agent stops; this check runs every
		// frame.
		if(TargetDistance <=1)
		{
			behavior = "ReachToTargetPosition";
		}
		switch(behavior)
		{
		case "default":
			break;
		case "Fredom":
			// The destination is set only once, and the agent keeps walking after behavior returns
			// to default.
			agent.destination = Target.transform.position;
			if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
			{
				anim.Play("Run");
			}
			behavior = "default";			
			break;
		case "ReachToTargetPosition":
			if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
			{
				anim.Play("Idle");
			}
			behavior = "default";
			agent.Stop();
			break;
		}
	}
	
	public void Rescue_hostage()
	{
		Debug.Log("Rescue Hostage");
		KillEnemies ++;
		// With the default of 2, the second call frees the hostage.
		if(KillEnemies >= RescueAfterKillEnemies)
		{
			behavior = "Fredom";
		}
	}
	
	public void Die()
	{
		Debug.Log("Die Hostage");				
		if(isDead)
		{
			return;
		}
		isDead = true;
		agent.Stop();
		anim.Play("Death");
		// The body is removed after 10 seconds; the game-over window comes after 2.
		Destroy(gameObject,10);
		Invoke("ShowWindowGameover",2);
	}
	
	// Show window gameover
	public void ShowWindowGameover()
	{
		if(Ob_GPmanager!=null)
			Ob_GPmanager.GameOver();
	}
}
