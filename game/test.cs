/*
 * Draws one play button from 20% to 50% of the screen on each axis, and pressing it loads build
 * scene 1.
 */
using UnityEngine;

[System.Serializable]
public class test : MonoBehaviour 
{

	public virtual void Start () 
	{
	
	}
	
	public virtual void Update () 
	{
	
	}

	public virtual void OnGUI()
	{

		if(GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.3f, Screen.height * 0.3f), "play"))
			Application.LoadLevel(1);

	}
}
