using UnityEngine;

public class EPower : MonoBehaviour 
{
	GameObject enemy;
	/// <summary>
	/// Health as a whole number, assigned when Start runs.
	/// </summary>
	public int health;
	
	// Use this for initialization
	void Start ()
	{
		enemy = gameObject;
        health = (int)enemy.GetComponent<CharacterDamage>().hitPoints;
		health = 100;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
