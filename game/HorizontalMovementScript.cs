/*
 * Turns this object around Y by the rotate joystick's x and tilts cameraPivot around X by its y,
 * with the sign flipped, both in degrees per second scaled by rotationSpeed. For example, full x
 * deflection at 50 gives 50 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class HorizontalMovementScript : MonoBehaviour
{
	public Joystick moveJoystick;

	public Joystick rotateJoystick;

	public Vector2 rotationSpeed;

	private Transform thisTransform;

	public Transform cameraPivot;

	public HorizontalMovementScript()
	{
		this.rotationSpeed = new Vector2(50, 25);
	}

	public virtual void Start()
	{
		thisTransform = transform;
	}

	public virtual void Update()
	{
		Vector2 turn = rotateJoystick.position;
		turn.x *= rotationSpeed.x;
		turn.y *= rotationSpeed.y;
		turn *= Time.deltaTime;
		thisTransform.Rotate(0, turn.x, 0);
		cameraPivot.Rotate(-turn.y, 0, 0);
	}
}
