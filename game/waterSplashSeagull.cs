/*
 * Spawns a waterSplash copy at this object every frame that its idle2 animation plays, and
 * destroys each copy after 2 seconds.
 */
using UnityEngine;
[System.Serializable]
public class waterSplashSeagull : MonoBehaviour {

	public GameObject waterSplash;
	public Transform SeagullTransform;

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		if(this.gameObject.animation.IsPlaying("idle2") || this.gameObject.animation.IsPlaying("idle2"))
		{
			GameObject g = (GameObject)Instantiate(this.waterSplash, this.gameObject.transform.position, this.gameObject.transform.rotation);
			Destroy(g, 2);
		}
	}
}
