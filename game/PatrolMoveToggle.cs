using UnityEngine;

public class PatrolMoveToggle : MonoBehaviour {
	public PatrolBehavior patrolB; //PatrolBehavior Script reference in the Inspector

	public MoveAwaySeagul moveSeagull; //Script that controls the seagull’s scared state movement
	public float awareDistance = 8; //The point where the seagull starts to become scared
	public float scaredDistance = 4; //The point where the seagull becomes fully scared
	private static Transform player; //Where the player is
	private float dist; //distance between the seagull and player
	
	private void Start () {
	}
	
	private void Update () {
		CheckStatus();
	}

	/// <summary>
	/// Between scaredDistance and awareDistance neither branch runs, so the seagull keeps its
	/// previous mode. With the defaults it stays scared until it is beyond 8 units.
	/// </summary>
	private void CheckStatus(){
		// Looked up every frame; throws if no object is tagged Player.
		player = GameObject.FindGameObjectWithTag("Player").transform; //Gets the player’s transform
		dist = (player.position - transform.position).magnitude; //distance between the seagull and player
		
		if (dist < scaredDistance){
			moveSeagull.enabled = true;	//Script that controls the moving, scared state of the seagul is enabled
			patrolB.enabled = false; //Patrol behavior is disabled, so the seagull won’t patrol while being in a scared state
		}
		else if(dist > awareDistance){
			patrolB.enabled = true; //Times when the seagull wasn’t aware of the player and therefore doing its idle, patrol cycle
			moveSeagull.enabled = false;
		}
	}
}
