using UnityEngine;

/// <summary>
/// Walks the animal towards the object tagged Player; FireButton.getHitSetting turns it on when
/// an animal is hit.
/// </summary>
[System.Serializable]
public class PatrolToplayer : MonoBehaviour {
	public float speed = 3f;
	public float stopDistance = 1.5f;

	public virtual void Update ()
	{
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		Vector3 target = player.position;
		target.y = transform.position.y;
		if ((target - transform.position).magnitude <= stopDistance)
			return;
		transform.LookAt(target);
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
	}
}
