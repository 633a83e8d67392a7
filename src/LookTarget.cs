/*
 * Draws a solid cyan sphere marking this object's position in the editor.
 */
using UnityEngine;

public class LookTarget : MonoBehaviour
{
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawSphere(transform.position, 0.25f);
	}
}
