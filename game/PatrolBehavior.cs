using UnityEngine;

/// <summary>
/// Walks the object along its waypoints in turn, the children of the waypoints object in order
/// (as DrawWaypointGizmos_Script draws them), facing the one it walks to and starting again at
/// the first after the last. Disabling it stops the walk where it is.
/// </summary>
[System.Serializable]
public class PatrolBehavior : MonoBehaviour {
	public Transform waypoints;
	public float speed = 2f;
	public float reachDistance = 0.5f;
	public int currentWaypoint = 0;

	public virtual void Update ()
	{
		if (waypoints == null || waypoints.childCount == 0)
			return;
		Vector3 target = waypoints.GetChild(currentWaypoint).position;
		target.y = transform.position.y;
		if ((target - transform.position).magnitude <= reachDistance)
		{
			currentWaypoint = (currentWaypoint + 1) % waypoints.childCount;
			return;
		}
		transform.LookAt(target);
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
	}
}
