/*
 * Splits enemies into areas that unlock in order. Start enables only area 0's enemies. Each
 * checkClearArea call counts one kill in the current area, and once kills reach that area's enemy
 * count it moves to the next area and enables its enemies.
 */
using UnityEngine;

public class Target : MonoBehaviour {
	[System.Serializable]
	public class GP_TargetArea 
	{
		public GameObject[] Enemyies;
		public int killEnemy;
	}

	
	public GP_TargetArea[] GPTargetArea;
	private int TotalArea;
	private int currentArea;

	// Use this for initialization
	void Start () {

		TotalArea = GPTargetArea.Length;
		currentArea = 0;
		for (int i = 0; i < TotalArea; i++) {
						for (int j = 0; j < GPTargetArea [i].Enemyies.Length; j++) {

				if(i==0)
				{
								GPTargetArea [i].Enemyies [j].SetActive (true);
				}
				else{
								GPTargetArea[i].Enemyies[j].SetActive (false);
						
				}
										
						}
				}

	}
	
	public void checkClearArea () {
		GPTargetArea [currentArea].killEnemy++;
		Debug.Log ("kill enemy  = " + GPTargetArea[currentArea].killEnemy);
		// Example: area 0 has 3 enemies. The third call makes killEnemy 3, currentArea becomes 1,
		// and area 1's enemies appear. After the last area, currentArea equals Length and nothing
		// more is enabled.
		if (GPTargetArea[currentArea].killEnemy >= GPTargetArea[currentArea].Enemyies.Length) {
			currentArea++;
			Debug.Log ("currentArea  = " + currentArea);
			if (currentArea < GPTargetArea.Length) {
				for (int z = 0; z < GPTargetArea [currentArea].Enemyies.Length; z++) {
					GPTargetArea [currentArea].Enemyies [z].SetActive (true);
				}
			}
				
		}
			
	
	}


}
