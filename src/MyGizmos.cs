/*
 * Draws a yellow editor gizmo sphere of radius size here.
 */
using UnityEngine;

public class MyGizmos : MonoBehaviour {

	public float size;

	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position,size);
	}
}
