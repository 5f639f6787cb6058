/*
 * Start sets the attached GUITexture's pixel inset from the screen size, e.g. 1280x720 gives x
 * 448, y 36, width 896 and height 720, and saves it in defaultRect.
 */
using UnityEngine;

[System.Serializable]
public class joy : MonoBehaviour {
	

	
	private GUITexture gui2;
	private Rect defaultRect;
	 


	public virtual void  Start () {
		
	gui2 = ( GUITexture)GetComponent(typeof( GUITexture));
	Rect inset=gui2.pixelInset;
	inset.x=Screen.width*0.35f;
	inset.y=Screen.height*0.05f;
	inset.width=Screen.width*0.7f;
	inset.height=Screen.height;
	gui2.pixelInset=inset;
	 defaultRect = gui2.pixelInset ;
	}
	

	

	public virtual void  Update () {
		
		
		
		
		
	}
}
