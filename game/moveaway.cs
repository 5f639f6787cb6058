/*
 * Makes an animal flee from the object tagged "Player". Each frame, CheckStatus measures the
 * distance and picks a state, and Update then walks or runs by that state. Within scaredDistance,
 * or whenever FireButton.stagExcited is true, patrolling stops and the animal runs along its
 * facing. Past awareDistance, patrolling resumes and it walks.
 */
using UnityEngine;

public class moveaway : MonoBehaviour {
	/// <summary>
	/// This is true while the animal is calm, so the turn to the player's heading happens only once
	/// at the start of each scare.
	/// </summary>
	public bool distLimit;
	public PatrolBehaviornew patrolB;
	public Animation modelAnimation;
	public float awareDistance = 8f;
	public float scaredDistance = 4f;
	[System.NonSerialized]
	public static Transform player;
	public float currentDist;
	public float dist;
	public float dist1;
	public float dist2;
	public float dist3;
	public float dist4;
	public float dist5;
	public float runSpeed = 50f;
	AIStatus status = AIStatus.idle;
	public CharacterController controller;
	Vector3 moveDirection = Vector3.forward;
	
	public virtual void Awake ()
	{
		controller = (CharacterController) GetComponent(typeof(CharacterController));
	}
	
	public virtual void Update ()
	{
		CheckStatus();
		switch (status)
		{
			case AIStatus.idle:
				idle();
				break;
			case AIStatus.Scared:
				RunAway();
				break;
		}
	}
	
	/// <summary>
	/// Any trigger contact turns the animal by -120 degrees of yaw, for example from 200 to 80.
	/// </summary>
	public virtual void OnTriggerEnter ( Collider other  )
	{
		var  y  = transform.eulerAngles.y - 120;
		var  angles  = transform.eulerAngles;
		angles.y = y;
		transform.eulerAngles = angles;
	}
	
	public virtual void idle ()
	{
		animation.Stop("run");
		animation.Play("walk");
	}
	
	public virtual void RunAway ()
	{
		moveDirection = Vector3.forward;
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= runSpeed;
		controller.SimpleMove(moveDirection * Time.deltaTime);
		animation.Stop("idle1");
		animation.Stop("walk");
		animation.Play("run");
	}
	
	public virtual void CheckStatus ()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
		dist = (player.position - transform.position).magnitude;
		if ((dist < scaredDistance) || FireButton.stagExcited)
		{
			if (distLimit)
			{
				// Copying the player's yaw makes the animal face the same way as the player, so
				// RunAway moves it in that direction.
				var  y  = player.transform.eulerAngles.y;
				var  angles  = transform.eulerAngles;
				angles.y = y;
				transform.eulerAngles = angles;
				distLimit = false;
			}
			patrolB.enabled = false;
			status = AIStatus.Scared;
		}
		else if (!(dist <= awareDistance))
		{
			distLimit = true;
			patrolB.enabled = true;
			status = AIStatus.idle;
		}
	}
	
	public virtual void Main ()
	{
	}
}
