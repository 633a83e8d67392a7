/*
 * Hides its own object two seconds after Start runs.
 */
using UnityEngine;

public class loadingEnable : MonoBehaviour {


	// Use this for initialization
	void Start () {
        Invoke("dispear",2);
	}

    void dispear()
    {
        gameObject.SetActive(false);
    }
	
	
}
