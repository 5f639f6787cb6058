using UnityEngine;

[System.Serializable]
public class dont : MonoBehaviour {

	
	public GameObject banner;
	
	public virtual void  Start () {
	Main();
	}
	

	

	public virtual void  Update () {
	
	}
	
	/// <summary>
	/// Unity does not call Main on a MonoBehaviour, so Start calls it: the banner outlives a scene
	/// load.
	/// </summary>
	public virtual void  Main () {
	DontDestroyOnLoad(banner);
	}
}
