/*
 * Cycles animations with Invoke: Start crossfades to 4LegsRoar, then anim (2LegsRoar) and anim2
 * (idle1) each play for 4 seconds and schedule each other, repeating without end.
 */
using UnityEngine;

[System.Serializable]
public class beari : MonoBehaviour {
	

	

	public virtual void  Start () {
	animation.CrossFade("4LegsRoar", 0.2f , PlayMode.StopAll);
	Invoke("anim",4.0f);	
	}
	

		

		public virtual void  Update () {
		
		}
		
	public virtual void anim()
	{
	

	


			animation.CrossFade("2LegsRoar", 0.2f , PlayMode.StopAll);
			Invoke("anim2",4.0f);	

	
	}
	
	public virtual void anim2()
	{
	animation.CrossFade("idle1", 0.2f , PlayMode.StopAll);
			Invoke("anim",4.0f);
			
			}
}
