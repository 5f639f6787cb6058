using UnityEngine;

[System.Serializable]
public class dont : MonoBehaviour {

	
	public GameObject banner;
	
	public virtual void  Start () {
	
	}
	

	

	public virtual void  Update () {
	
	}
	
	/// <summary>
	/// Unity does not call Main on a MonoBehaviour, so this runs only if invoked elsewhere.
	/// </summary>
	public virtual void  Main () {
	DontDestroyOnLoad(banner);
	}
}
