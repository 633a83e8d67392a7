using UnityEngine;

public class EnemyVisible : MonoBehaviour 
{
	private Transform Target;
	public GameObject HealthBar;
	
	private Camera mainCamera;
	
	private float playerDistance;
	
	private bool isEnemyVisible = true;
	
	void Start () 
	{
		// Needs a scene object named "Main Camera" with a Camera component.
		mainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		this.Target = this.gameObject.transform;
	}
	
	void Update () 
	{
		// The main camera's position is used as the player's position.
		playerDistance = Vector3.Distance (mainCamera.transform.position, transform.position);
		
		if(HealthBar != null)
		{
			// The bar shows under 15 units and hides at 15 or more; the activeSelf checks skip
			// repeated SetActive calls.
			if(playerDistance < 15.0f && HealthBar.activeSelf == false)
			{
				HealthBar.SetActive (true);
			}
			if(playerDistance >= 15.0f && HealthBar.activeSelf == true)
			{
				HealthBar.SetActive (false);
			}
		}
		
	}
	
	bool I_Can_See(Transform targetPoint)
	{
		// Turn the world point into a camera point.
		// x and y are now between 0..1 if it is onscreen.
		// z is the distance away from the camera.
		Vector3 cameraPoint = mainCamera.WorldToViewportPoint(targetPoint.position);
		
		// If z is negative the point is actually behind the camera.
		// so check if X and Y are on screen and z is in front.
		bool visible = cameraPoint.z>0 && cameraPoint.x>0 && cameraPoint.x < 1 && cameraPoint.y>0 && cameraPoint.y < 1;

		return visible;
	}
}
