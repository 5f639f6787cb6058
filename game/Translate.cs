/*
 * Moves the object speed units along its local y axis every frame, regardless of frame time.
 */
using UnityEngine;

[System.Serializable]
public class Translate : MonoBehaviour {

	public float speed;
	
	public virtual void  Start () {
	
	}
		

	
	public virtual void  Update () {
	
	transform.Translate(0,speed,0);
	}
}
