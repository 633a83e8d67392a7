/*
 * Plays a random death clip on start, forward on an odd roll and backwards on an even one;
 * stopanimation disables the Animator.
 */
using UnityEngine;

public class EnemyDeath : MonoBehaviour 
{
    private Animator anim;
	
	void Start()
	{
		anim = gameObject.GetComponent<Animator>();
		
		if (Random.Range(0,1000)%2 == 1)
		{
			anim.Play("Die forward");
		}
		else
		{
			anim.Play("Die backwards");	
		}
	}
	
		
	void stopanimation()
	{
		anim.enabled=false;
	}

    void Awake()
    {
    }
}
