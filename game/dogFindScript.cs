/*
 * Each frame, looks up the object tagged Player and, when it is closer than 4 units, schedules
 * missionComplete 1.5 seconds later, which sets GameController.missionComplete.
 */
using UnityEngine;

[System.Serializable]
public class dogFindScript : MonoBehaviour {


	 [System.NonSerialized]
     public static Transform player;
	public float dist;
	
	public virtual void  Start () {
	
	}
	

	

	public virtual void  Update () {
	player=GameObject.FindGameObjectWithTag("Player").transform;
	dist=(player.position-transform.position).magnitude;
	// Invoke is called again on every frame in range, so several calls may be pending, and each
	// sets the same flag.
	if(dist<4)
	Invoke("missionComplete",1.5f);
	}
	
	public virtual void  missionComplete () {
	GameController.missionComplete=true;
	}
}
