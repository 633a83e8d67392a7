using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartButton : MonoBehaviour {

	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    /// <summary>
    /// Reloads the demo scene from scratch, dropping all current level state.
    /// </summary>
    public void Restart() 
	{
        SceneManager.LoadScene("demo"); 
    }
}
