/*
 * Makes the object tagged Stag1 flee once shot, using static flags shared with FireButton and
 * destroyAnimals. A hit schedules stag1Func one second later, which raises destroyAnimals.isStag1.
 * The next Update disables the stag's patrol and moveaway scripts and switches to isStag11, under
 * which the stag runs every frame until destroyAnimals clears that flag.
 */
using UnityEngine;

[System.Serializable]
public class hitMoveDestIns1 : MonoBehaviour {
	
	 [System.NonSerialized]
     public static bool invokeSet;
	
     public CharacterController controller1;
   
   private 	Vector3 moveDirection = Vector3.forward;
     
	public float runSpeed = 1f;
     
   [System.NonSerialized]
   public static GameObject stag1;
   
   public virtual void Start () {
		// invokeSet is static and reset only here, so only the first Stag1 hit after Start
		// schedules stag1Func.
		invokeSet=true;
		FireButton.staghealth1=2;
	}
	
	
	

	
	public virtual void  Update () {
		if(destroyAnimals.isStag1)
		{
		// The stag that the shot hit, kept since the shot, so a later shot does not change it.
		controller1 = (CharacterController)stag1.GetComponent(typeof(CharacterController));
		
PatrolBehaviornew patrol=stag1.GetComponent<PatrolBehaviornew>();
 patrol.enabled=false;
moveaway mover=stag1.GetComponent<moveaway>();
 mover.enabled=false;
destroyAnimals.isStag1=false;
			destroyAnimals.isStag11=true;
		}
		if(destroyAnimals.isStag11)
		{
		
			 // Every frame the stag's yaw is set to the player's yaw minus 90 degrees; a player
			 // yaw of 30 gives the stag -60, overriding any other turn.
			 float ry=(moveaway.player.transform.eulerAngles.y -90) ;
		 Vector3 temp=stag1.transform.eulerAngles;
		 temp.y=ry; 
		 stag1.transform.eulerAngles=temp; 
		RunAway1();
		}
		if(FireButton.Stagbool)
		{
		if(FireButton.hit.collider.tag=="Stag1" && invokeSet==true)
		{
		stag1=FireButton.hit.collider.gameObject;
		Invoke("stag1Func",1.0f);
			invokeSet=false;
		}
		}
	}
	
	
	public virtual void  stag1Func () {
	destroyAnimals.isStag1=true;
	}
	
	public virtual void  RunAway1() {
	print("1111111111111111111111111111");
			moveDirection = Vector3.forward;
	 // The forward direction comes from the transform of the object holding this script, not from
	 // stag1.
	 moveDirection = transform.TransformDirection(moveDirection);
        controller1.SimpleMove(moveDirection * 40 * Time.deltaTime);
		stag1.animation.Stop("walk");
		stag1.animation.Play("run");
		
		
		
		
	}
	
}
