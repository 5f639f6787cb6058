/*
 * Makes the object tagged Stag5 flee after a shot. When FireButton.Stagbool is set and
 * FireButton.hit names a Stag5 collider, Update stores that object and schedules stag5Func one
 * second later. stag5Func raises isStag5, and the next Update fetches the stag's controller,
 * disables its patrol and moveaway scripts, and sets isStag55 to run it each frame.
 */
using UnityEngine;

[System.Serializable]
public class hitMoveDestIns5 : MonoBehaviour {

	 public CharacterController controller5;
	 [System.NonSerialized]
	  public  static bool invokeSet;
   
   private 	Vector3 moveDirection = Vector3.forward;
     
	public float runSpeed = 1f;
     
   [System.NonSerialized]
   public static GameObject stag5;
   
   public virtual void Start () {
		// invokeSet is static and restored only in Start, so only the first Stag5 hit after Start
		// schedules stag5Func.
		invokeSet=true;
		// Sets FireButton.staghealth5 to 2.
		FireButton.staghealth5=2;
	}
	
	
	

	
	public virtual void  Update () {
		if(destroyAnimals.isStag5)
		{
		// The stag that the shot hit, kept since the shot, so a later shot does not change which
		// object flees.
		controller5 = (CharacterController)stag5.GetComponent(typeof(CharacterController));
		 PatrolBehaviornew patrol5=stag5.GetComponent<PatrolBehaviornew>();
 patrol5.enabled=false; 
 moveaway mover5=stag5.GetComponent<moveaway>();
 mover5.enabled=false;
	destroyAnimals.isStag5=false; 
			destroyAnimals.isStag55=true;
		}
		if(destroyAnimals.isStag55)
		{
		
			 // Each frame the stag's yaw becomes the player's yaw minus 90 degrees; a player yaw
			 // of 90 gives 0.
			 float ry=(moveaway.player.transform.eulerAngles.y -90) ;
		 Vector3 temp=stag5.transform.eulerAngles;
		 temp.y=ry; 
		 stag5.transform.eulerAngles=temp; 
		RunAway5();
		}
		if(FireButton.Stagbool)
		{
		if(FireButton.hit.collider.tag=="Stag5" && invokeSet==true)
		{
		stag5=FireButton.hit.collider.gameObject;
		Invoke("stag5Func",1.0f);
			invokeSet=false;
		}
		}
	}
	
	
	public virtual void  stag5Func() {
	destroyAnimals.isStag5=true;
	}
	
	public virtual void  RunAway5() {
	print("55555555555555555555555555");
			moveDirection = Vector3.forward;
	 // The forward direction is taken from this object's transform, not from stag5.
	 moveDirection = transform.TransformDirection(moveDirection);
        controller5.SimpleMove(moveDirection * 40 * Time.deltaTime);
		stag5.animation.Stop("walk");
		stag5.animation.Play("run");
	}
	
}
