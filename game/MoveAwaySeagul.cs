using UnityEngine;

public class MoveAwaySeagul : MonoBehaviour {
	
	// Attached to Seagul characters, to animate the character in a scared state

	//AI states the seagull can have
	private enum AIStatusSeagull{
		idle,
		Scared

	};

	public CharacterController controller; // Character Controller component, used to do movements for NPC
	public PatrolBehavior patrolB; // If there is a PatrolBehavior script attached to the seagull, this serves as the reference point
	private Animation modelAnimation; // Legacy animation reference. unused.

	public float awareDistance =8; //The distance from the player a seagull to be aware of the player. Used for determining their scared state
	public float scaredDistance =4; //The distance from the player a seagull to start to run in a pursuing, scared state
	private static Transform player; //The player position

	private float runSpeed= 50; //how fast the seagull runs

	private float currentDist; //Legacy float. unused.
	private float dist; //How far the seagull is from the player
	private float yAxis; //Legacy float. unused.
	private float dist2; //Legacy float. unused.
	private float dist3; //Legacy float. unused.
	private float dist4; //Legacy float. unused.
	private float dist5; //Legacy float. unused.

	private int status; //The seagull's current AI state
	private bool distLimit; //Whether the seagull still has to turn away from the player when it becomes scared

	private Vector3 moveDirection = Vector3.forward; //Sets the direction for the seagulls movement.

	void Awake (){
		controller=GetComponent<CharacterController>(); // gets the seagull's character controller
	}

	void Update () {
		// The rest of this Update is skipped, so the death clip plays out.
		// The toggle is disabled too, or it would enable this script again.
		if (gameObject.animation.IsPlaying("inAirDeathGoToFall")){ //if the gas tower has killed the seagull, stop its scripts from running
			gameObject.GetComponent<PatrolMoveToggle>().enabled = false;
			gameObject.GetComponent<MoveAwaySeagul>().enabled = false;
			return;
		}
		
		CheckStatus();
		switch (status) 
		{
		case (int)AIStatusSeagull.idle: //when the player is not near
			idle(); //call the idle animation
			break;
		case (int)AIStatusSeagull.Scared: //if the player is around the area the seagull will become scared and start to run
			RunAway(); //run away like bats out of hell.
			break;
		}	
	}
	
	void OnTriggerEnter (Collider other) {
		// Each trigger entry takes 120 degrees off the yaw, so three hits bring the bird back to
		// its original heading.
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y -120f, transform.eulerAngles.z); //if the seagull hits another collider, it will turn by 120 degrees so the seagull won’t just back up perpetually
	}
	
	void idle(){
		animation.Play("fly", PlayMode.StopAll); //call the flying animation
	}
	
	void RunAway(){
		moveDirection = Vector3.forward;  // a direction where the seagull should be going
		moveDirection = transform.TransformDirection(moveDirection); // Transforms directions from local space to global space
		moveDirection *= runSpeed; // multiplies that direction by the running speed of the seagull
		// Moves 0.8 units per second both up and forward along the bird's own axes.
		transform.Translate(0f, .8f*Time.deltaTime, .8f*Time.deltaTime); //Moves the seagull along its forward axis and slightly raises the seagull so they won’t crash into the ground when updating its position
		// Negative x rotation lifts the nose 5 degrees per second, so the climb steepens the
		// longer it flees.
		transform.Rotate(-5f*Time.deltaTime, 0, 0); //Rotates the seagull on its x-axis so it won’t crash into the ground when updating its position
		animation.Play("fly", PlayMode.StopAll); //Plays the flying animation
	}
	
	void CheckStatus(){ //Figures out what the seagull’s current state is
		player = GameObject.FindGameObjectWithTag("Player").transform; //Gets the player’s transform
		dist = (player.position - transform.position).magnitude; //distance between the seagull and player
		
		// Between the two distances status is left unchanged, so the current state holds.
		if (dist < scaredDistance){
			// distLimit starts false and is only set beyond awareDistance, so a bird first met
			// inside scaredDistance never makes this turn.
			if(distLimit){
				// Copies the player's yaw, so the bird heads the way the player is facing. This
				// happens once per scare.
				transform.eulerAngles = new Vector3(transform.eulerAngles.x, player.transform.eulerAngles.y, transform.eulerAngles.z); //turn the seagull away from player’s direction else they immediately start chasing the player
				distLimit = false;
			}
			patrolB.enabled = false; //Patrol behavior is disabled, so the seagull won’t patrol while being in a scared state
			status = (int)AIStatusSeagull.Scared; //The seagull is now in a scared state
		}
		else if(dist > awareDistance){
			 //Times when the seagull wasn’t aware of the player and therefore doing its idle, patrol cycle
			distLimit = true;
			patrolB.enabled = true;
			status = (int)AIStatusSeagull.idle;
		}
	}
}
