using UnityEngine;

public class GuiTextrResize : MonoBehaviour {

	/// <summary>
	/// Every inset value scales with Screen.width, keeping the minimap square: 1000 px gives
	/// 150x150.
	/// </summary>
	public GUITexture txtr;
	
	// Use this for initialization
	void Start () {
		//Dynamically Resize the Minimap GUITexture Based on the Game Resolution
		txtr.pixelInset = new Rect (Screen.width*0.017f, Screen.width*0.018f, Screen.width*0.15f, Screen.width*0.15f);
	}
}
