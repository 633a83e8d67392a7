/*
 * Draws a magenta wire sphere marking this object's position in the editor.
 */
using UnityEngine;

public class MovePoint : MonoBehaviour
{
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.magenta;
		Gizmos.DrawWireSphere(transform.position, 0.25f);
	}
}
