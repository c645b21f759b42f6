/*
 * Draws a unit-radius gizmo sphere at every transform under this object, including the object
 * itself.
 */
using UnityEngine;

public class DrawWaypointGizmos_Script : MonoBehaviour
{
	void OnDrawGizmos()
	{
		foreach (Transform element in gameObject.GetComponentsInChildren(typeof(Transform)))
		{
			Gizmos.DrawSphere(element.position,1.0f);
		}
	}
}
