/*
 * Makes the object tagged Stag2 run off after a shot. When FireButton.Stagbool is set and the hit
 * collider is tagged Stag2, Update stores the object and schedules stag2Func one second later,
 * which raises destroyAnimals.isStag2. The following Update takes control of the stag and sets
 * isStag22, which keeps it running each frame until destroyAnimals clears the flag on collision.
 */
using UnityEngine;

[System.Serializable]
public class hitMoveDestIns2 : MonoBehaviour {
	 [System.NonSerialized]
     public static bool invokeSet;
	
     public CharacterController controller2;
   
   private 	Vector3 moveDirection = Vector3.forward;
     
	public float runSpeed = 1f;
     
   [System.NonSerialized]
   public static GameObject stag2;
   
   public virtual void Start () {
		// Sets FireButton.staghealth2 to 2. invokeSet, which is static, limits scheduling to the
		// first Stag2 hit after Start.
		FireButton.staghealth2=2;
		invokeSet=true;
		
	}
	
	
	

	
	public virtual void  Update () {
if(destroyAnimals.isStag2)
		{
		// The stag that the shot hit, kept since the shot, so a later shot does not change it.
		
		controller2 = (CharacterController)stag2.GetComponent(typeof(CharacterController));
		 

PatrolBehaviornew patrol2=stag2.GetComponent<PatrolBehaviornew>();
 patrol2.enabled=false;
moveaway mover2=stag2.GetComponent<moveaway>();
 // With patrol and moveaway disabled, only this script moves the stag from here on.
 mover2.enabled=false;

destroyAnimals.isStag2=false;
			destroyAnimals.isStag22=true;
		}
		if(destroyAnimals.isStag22)
		{
		 // The stag faces 90 degrees left of the player's yaw, recomputed each frame; a player yaw
		 // of 180 gives 90.
		 float ry=(moveaway.player.transform.eulerAngles.y -90) ;
		 Vector3 temp=stag2.transform.eulerAngles;
		 temp.y=ry; 
		 stag2.transform.eulerAngles=temp; 
		RunAway2();
		}
		if(FireButton.Stagbool)
		{
		
		if(FireButton.hit.collider.tag=="Stag2" && invokeSet==true)
		{
		stag2=FireButton.hit.collider.gameObject;
		Invoke("stag2Func",1.0f);
			invokeSet=false;
		}
		}
	}
	
	
	public virtual void  stag2Func() {
		destroyAnimals.isStag2=true;
	
	}
	
	public virtual void  RunAway2() {
	print("22222222222222222222");
			moveDirection = Vector3.forward;
	 // TransformDirection uses this script's own transform, so the run direction follows this
	 // object, not stag2.
	 moveDirection = transform.TransformDirection(moveDirection);
        controller2.SimpleMove(moveDirection * 40 * Time.deltaTime);
		stag2.gameObject.animation.Stop("walk");
				stag2.animation.Play("run");
		
	}
	
}
