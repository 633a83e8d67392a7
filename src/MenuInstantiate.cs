/*
 * Spawns one copy of the assigned Menu prefab when the scene starts.
 */
using UnityEngine;

public class MenuInstantiate : MonoBehaviour {
	public GameObject Menu;
	void Start(){
		Instantiate (Menu);
	}
	void Update () {
	
	}
}
