/*
 * Each frame, turns this object to face FireButton.transformBlood.
 */
using UnityEngine;

[System.Serializable]
public class cam : MonoBehaviour {

	public virtual void  Start () {
	
	}
	

	

	public virtual void  Update () {
		transform.LookAt(FireButton.transformBlood);
	}
}
