/*
 * Makes the object tagged Stag4 run away once shot. A Stag4 hit while FireButton.Stagbool is set
 * stores the object and schedules stag4Func one second later, which sets destroyAnimals.isStag4.
 * The next frame disables the stag's PatrolBehaviornew and moveaway and raises isStag44, which
 * drives RunAway4 every frame until a collision in destroyAnimals clears it.
 */
using UnityEngine;

[System.Serializable]
public class hitMoveDestIns4 : MonoBehaviour {


	 public CharacterController controller4;
	 [System.NonSerialized]
	  public  static bool invokeSet;
   
   private 	Vector3 moveDirection = Vector3.forward;
     
	public float runSpeed = 1f;
     
   [System.NonSerialized]
   public static GameObject stag4;
   
   public virtual void Start () {
		// invokeSet is static and restored only here, so the one-second schedule happens once per
		// Start.
		invokeSet=true;
		// Sets FireButton.staghealth4 to 2.
		FireButton.staghealth4=2;
	}
	
	
	

	
	public virtual void  Update () {
		if(destroyAnimals.isStag4)
		{
		// The stag that the shot hit, kept since the shot, so a later shot does not change which
		// object flees.
		controller4 = (CharacterController)stag4.GetComponent(typeof(CharacterController));
		 PatrolBehaviornew patrol4=stag4.GetComponent<PatrolBehaviornew>();
 patrol4.enabled=false; 
 moveaway mover4=stag4.GetComponent<moveaway>();
 mover4.enabled=false;
	destroyAnimals.isStag4=false; 
			destroyAnimals.isStag44=true;
		}
		if(destroyAnimals.isStag44)
		{
			 // The stag's yaw is set to the player's yaw minus 90 degrees, e.g. 270 becomes 180,
			 // and is reapplied each frame.
			 float ry=(moveaway.player.transform.eulerAngles.y -90) ;
		 Vector3 temp=stag4.transform.eulerAngles;
		 temp.y=ry;
		 stag4.transform.eulerAngles=temp; 
		RunAway4();
		}
		
		if(FireButton.Stagbool)
		{
			if(FireButton.hit.collider.tag=="Stag4" && invokeSet==true)
		{
		stag4=FireButton.hit.collider.gameObject;
		
		Invoke("stag4Func",1.0f);
			invokeSet=false;
		}
		}
			
	}
	
	
	public virtual void  stag4Func() {
		destroyAnimals.isStag4=true;
	}
	
	public virtual void  RunAway4() {
	print("44444444444444444444444444");
		
			moveDirection = Vector3.forward;
	 // The direction comes from the transform holding this script, not from stag4.
	 moveDirection = transform.TransformDirection(moveDirection);
        controller4.SimpleMove(moveDirection * 40 * Time.deltaTime);
		stag4.animation.Stop("walk");
		stag4.animation.Play("run");
	}
	
}
