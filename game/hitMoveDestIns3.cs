/*
 * Makes the object tagged Stag3 flee after a shot, through static flags shared with FireButton and
 * destroyAnimals. A matching hit stores the object and schedules stag3Func one second later.
 * stag3Func raises isStag3, which the next Update turns into isStag33 after disabling the stag's
 * own movers. While isStag33 holds, the stag is turned and run each frame.
 */
using UnityEngine;

[System.Serializable]
public class hitMoveDestIns3 : MonoBehaviour {

	
	 [System.NonSerialized]
     public static bool invokeSet;

	
     public CharacterController controller3;
   
   private 	Vector3 moveDirection = Vector3.forward;
     
	public float runSpeed = 1f;
     
   [System.NonSerialized]
   public static GameObject stag3;
   
   public virtual void Start () {
		// invokeSet is static and reset only in Start, so later Stag3 hits do not schedule again.
		invokeSet=true;
		// Unlike the other stags, staghealth3 in FireButton starts at 3 rather than 2.
		FireButton.staghealth3=3;
	}
	
	
	

	
	public virtual void  Update () {
if(destroyAnimals.isStag3)
		{
		// The stag that the shot hit, kept since the shot, so a later shot does not change which
		// object flees.
		controller3 = (CharacterController)stag3.GetComponent(typeof(CharacterController));
		 PatrolBehaviornew patrol3=stag3.GetComponent<PatrolBehaviornew>();
 patrol3.enabled=false; 
 moveaway mover3=stag3.GetComponent<moveaway>();
 mover3.enabled=false;
	destroyAnimals.isStag3 =false; 
			destroyAnimals.isStag33=true;
		}
		if(destroyAnimals.isStag33)
		{
		
			 // Yaw is the player's yaw minus 90 degrees; a player at 0 sets the stag to -90.
			 float ry=(moveaway.player.transform.eulerAngles.y -90) ;
		 Vector3 temp=stag3.transform.eulerAngles;
		 temp.y=ry; 
		 stag3.transform.eulerAngles=temp; 
		RunAway3();
		}
		if(FireButton.Stagbool)
		{
		if(FireButton.hit.collider.tag=="Stag3" && invokeSet==true)
		{
		stag3=FireButton.hit.collider.gameObject;
		Invoke("stag3Func",1.0f);
			invokeSet=false;
		}
		}
	}
	
	
	public virtual void  stag3Func() {
	destroyAnimals.isStag3=true;
	}
	
	public virtual void  RunAway3() {
	print("333333333333333333");
			moveDirection = Vector3.forward;
	 // The direction is taken from this object's transform, not from stag3's.
	 moveDirection = transform.TransformDirection(moveDirection);
        controller3.SimpleMove(moveDirection * 40 * Time.deltaTime);
		stag3.animation.Stop("walk");
		stag3.animation.Play("run");
	}
	
}
