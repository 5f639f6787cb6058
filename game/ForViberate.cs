using System;
using UnityEngine;

[Serializable]
public class ForViberate : MonoBehaviour
{
	public bool che;

	public bool check;

	public Vector3 player;

	public Ray ray1;

	[NonSerialized]
	public static RaycastHit hit1;

	public virtual void Start()
	{
		check = true;
		che = true;
	}

	public virtual void CheckTrue()
	{
		check = true;
	}

	public virtual void Update()
	{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		// hit1 still holds the previous frame's hit here, for the debug lines; the 1 unit distance
		// test below reads the distance of this frame's own raycast.
		Vector3 toHit = hit1.point - transform.position;
		Vector3 reflected = Vector3.Reflect(toHit, hit1.normal);
		Debug.DrawLine(transform.position, hit1.point, Color.green);
		Debug.DrawRay(hit1.point, reflected, Color.red);
		if (Physics.Raycast(transform.position, forward, out hit1, 50f) && hit1.collider.tag == "fence" && !(hit1.distance >= 1f) && !GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"))
		{
			Handheld.Vibrate();
		}
		// Turns 5 degrees per frame, sweeping a full circle every 72 frames.
		transform.Rotate(0f, 5f, 0f);
	}

	public virtual void cheTrue()
	{
		che = true;
	}

	public virtual void Main()
	{
	}
}
