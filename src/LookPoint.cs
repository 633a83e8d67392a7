/*
 * Draws a cyan wire sphere marking this object's position in the editor.
 */
using UnityEngine;

public class LookPoint : MonoBehaviour
{
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireSphere(transform.position, 0.25f);
	}
}
