using System;
using UnityEngine;

[Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour
{
	private Vector3 lastWayPoint;

	public virtual void Start()
	{
		this.lastWayPoint = gameObject.transform.position;
	}

	public virtual void OnDrawGizmos()
	{
		// The list includes this object's own Transform first, so the first line starts at the
		// parent.
		this.lastWayPoint = gameObject.transform.position;
		Component[] componentsInChildren = gameObject.GetComponentsInChildren(typeof(Transform));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			Transform child = (Transform)componentsInChildren[i];
			Gizmos.DrawSphere(child.position, 0.2f);
			Gizmos.color = Color.white;
			// lastWayPoint is reset at each pass, so each redraw begins its line at the parent.
			Gizmos.DrawLine(this.lastWayPoint, child.position);
			this.lastWayPoint = child.position;
		}
	}
}
