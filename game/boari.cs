/*
 * Cycles animations with Invoke: Start plays idle1, then anim plays attack3 for 3 seconds and
 * anim2 plays idle1 for 4, each scheduling the other.
 */
using UnityEngine;

[System.Serializable]
public class boari : MonoBehaviour {
	

	

	public virtual void  Start () {
	animation.CrossFade("idle1", 0.2f , PlayMode.StopAll);
	Invoke("anim",4.0f);	
	}
	

		

		public virtual void  Update () {
		
		}
		
	public virtual void anim()
	{
	

	


			animation.CrossFade("attack3", 0.2f , PlayMode.StopAll);
			Invoke("anim2",3.0f);	

	
	}
	
	public virtual void anim2()
	{
	animation.CrossFade("idle1", 0.2f , PlayMode.StopAll);
			Invoke("anim",4.0f);
			
			}
}
