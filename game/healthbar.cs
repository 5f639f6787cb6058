/*
 * Draws a health bar texture in OnGUI at fixed fractions of the screen, with its outline drawn
 * second so the outline lies on top. Update, only for some MainMenu.count values, projects a point
 * above the object into screen space and stores left and top from it.
 */
using UnityEngine;

[System.Serializable]
public class healthbar : MonoBehaviour {
		
		public Texture healthBar;
		public Texture healthBarOutline;
		
		public GameObject mainCam;
		public GameObject target;
		public float healthPercent;
		

	
	private int healthBarWidth = 50;
  	private int healthBarHeight = 5;
	private float left;
	private float top;
		[System.NonSerialized]
		public static bool blink;
		
	private Vector3 healthBarScreenPosition;
	

	public virtual void  Start () {
	
	// blink is static, so every instance shares it, and each Start clears it.
	blink=false;
	
	}
	

	

	public virtual void  Update () {
	
	// Screen position is tracked only for MainMenu.count 4 to 6; for other values left
	// and top keep earlier values.
	if(MainMenu.count==4 || MainMenu.count==5 || MainMenu.count==6) {
	target=gameObject;
	// The point sits one world-space y scale above the pivot; a lossyScale.y of 2 puts it 2 units
	// up.
	Vector3 blood = target.transform.position + new Vector3(0, target.transform.lossyScale.y, 0);
	healthBarScreenPosition= Camera.main.WorldToScreenPoint(blood);
	// healthBarWidth/2 is integer division: 50/2 gives 25 and 5/2 gives 2, which centres the bar
	// on the projected point.
	left = healthBarScreenPosition.x-healthBarWidth/2;
	// WorldToScreenPoint counts y from the bottom, so the value is subtracted from Screen.height
	// to get GUI coordinates.
	top = Screen.height - (healthBarScreenPosition.y+healthBarHeight/2);
	}
	
	}
	
	public virtual void  OnGUI () {
	// On a 1280x720 screen the bar starts at x 198.4 and is 140.8 wide, inside the 256-wide
	// outline that starts at x 192.
	GUI.DrawTexture(new Rect(Screen.width*0.155f,Screen.height*0.068f,Screen.width*0.11f,Screen.height*0.04f),healthBar);
	GUI.DrawTexture(new Rect(Screen.width*0.150f,Screen.height*0.060f,Screen.width*0.2f,Screen.height*0.061f),healthBarOutline);

}
	
	}
