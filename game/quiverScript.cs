/*
 * Acts as a pickup for the player (named ArcherPlayer or Player), and its effect depends on
 * MainMenu.count. At 3 it adds 12 health, capped at 12. At 5 it adds one health and sets
 * FireButton's two arrow flags.
 */
using UnityEngine;
[System.Serializable]
public class quiverScript : MonoBehaviour 
{
	public GameObject particleEffect;
	public virtual void Start () 
	{

	}
	
	public virtual void Update () 
	{
			
	}
	public virtual void lateUpdate()
	{
		

	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// The else pairs with the count test, so both branches need a player name. Any other count
		// leaves the pickup in place.
		if(other.collider.gameObject.name == "ArcherPlayer" ||other.collider.gameObject.name == "Player" )
			if(MainMenu.count == 3)
		{
			FireButton.Playerhealth += 12;
			if(FireButton.Playerhealth >12)
				FireButton.Playerhealth = 12;

			Instantiate(particleEffect, transform.position, transform.rotation);
			
			Destroy(this.gameObject);
		}
		else
				if(MainMenu.count == 5)
		{
			
			Instantiate(particleEffect, transform.position, transform.rotation);
			FireButton.Playerhealth++;
			FireButton.ArrowCheck = true;
			FireButton.isArrowFunc = true;
			Destroy(this.gameObject);

		}

		

		
	}

}
