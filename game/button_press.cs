/*
 * While an arrow key is held, moves the object 0.2 local units per frame, along z for up and down
 * and along x for right and left.
 */
using UnityEngine;

[System.Serializable]
public class button_press : MonoBehaviour {

	
	public virtual void  Start () {
	
	}
	

	

	public virtual void  Update () {
		
		if (Input.GetKey("up"))
			 transform.Translate(0, 0, 0.2f);
	if (Input.GetKey("down"))
			 transform.Translate(0, 0, -0.2f);
	if (Input.GetKey("right"))
			 transform.Translate(0.2f, 0, 0);
	if (Input.GetKey("left"))
			 transform.Translate(-0.2f, 0,0);
			
	}
}
