using UnityEngine;

public class MouseCursor : MonoBehaviour 
{
	// Use this for initialization
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

	void OnGUI()
	{
		// Escape unlocks the cursor; this script never locks it again.
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			Cursor.lockState = CursorLockMode.None;
		}
	}
	// Update is called once per frame
    void Update()
    {
    }
}
