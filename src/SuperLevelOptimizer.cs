/*
 * Stores two flags, a choice between combining to the scene or to a prefab, and a folder path, all
 * hidden from the Inspector.
 */
using UnityEngine;

public class SuperLevelOptimizer : MonoBehaviour{

	[HideInInspector]
	public bool GroupingWithoutCombine;
	[HideInInspector]
	public bool SuperOptimization;

[HideInInspector]
public enum CombineState{
	CombineToScene,
	CombineToPrefab
}
	[HideInInspector]
	public CombineState combineState;
	[HideInInspector]
	public string folderPatch = "Assets/";
}
