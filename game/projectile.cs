using UnityEngine;

/// <summary>
/// The player's arrow. Shoot sends it off the hand and on towards what the bow aims at
/// (FireButton.hit1), or along its own forward axis when the aim hits nothing; it flies until
/// it is put back in a quiver. GoBackToQuiver stops it and puts it back at its quiver pose.
/// </summary>
[System.Serializable]
public class projectile : MonoBehaviour {
	public float speed = 60f;
	private bool flying;
	private Vector3 direction;
	private Vector3 quiverLocalPosition;
	private Vector3 quiverLocalRotation;
	private Transform quiver;

	public virtual void Start ()
	{
		quiverLocalPosition = transform.localPosition;
		quiverLocalRotation = transform.localRotation.eulerAngles;
		quiver = transform.parent;
	}

	public virtual void Shoot ()
	{
		direction = FireButton.hit1.collider != null ? (FireButton.hit1.point - transform.position).normalized : transform.forward;
		transform.parent = null;
		flying = true;
	}

	public virtual void Update ()
	{
		// FireButton puts flown arrows back in the quiver by parenting them; that ends the flight.
		if (transform.parent != null)
			flying = false;
		if (flying)
			transform.position = transform.position + direction * speed * Time.deltaTime;
	}

	public virtual void GoBackToQuiver ()
	{
		flying = false;
		transform.parent = quiver;
		transform.localPosition = quiverLocalPosition;
		transform.localEulerAngles = quiverLocalRotation;
	}
}
