/*
 * Draws a 400-by-400 scroll view over 800 pixels of content, holding four 100-pixel image buttons
 * stacked downward. Feeding scrollPosition back each call keeps the scroll offset.
 */
using UnityEngine;

[System.Serializable]
public class scrollview : MonoBehaviour 
{
	public Vector2 scrollPosition = Vector2.zero;
	public Texture image1;
	public Texture image2;
	public Texture image3;
	public Texture image4;

	public virtual void Start () 
	{
	
	}
	
	public virtual void Update () 
	{
	
	}
	
	public virtual void  OnGUI()
	{
		scrollPosition = GUI.BeginScrollView(new Rect(0, 0, 400, 400), scrollPosition, new Rect(0, 0, 400, 800));
		GUI.Button (new Rect (0, 0, 100, 100), image1);
		GUI.Button (new Rect (0, 100, 100, 100), image2);
		GUI.Button (new Rect (0, 200, 100, 100), image3);
		GUI.Button (new Rect (0, 300, 100, 100), image4);
		GUI.EndScrollView();
	}
}
