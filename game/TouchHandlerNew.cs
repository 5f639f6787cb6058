/*
 * Runs a drag-and-drop barter screen in which stag icons move between the player's panel and the
 * villagers' panel, with the counts kept in the PlayerPrefs keys NoOfStags, NoOfStagsPlayer and
 * NoOfStagsVillagers. The static isBarter flag opens the screen, and OnGUI draws the panels,
 * icons, counts and a Done button only while it is set. Update grabs an icon on mouse press, moves
 * it with the pointer, and on release either books a one-stag trade or snaps the icon back. Done
 * copies NoOfStags into FireButton.noOfStags and sets Time.timeScale back to 1.
 */
using UnityEngine;

[System.Serializable]
public class TouchHandlerNew : MonoBehaviour {

	public GUISkin guiSkin;
	Rect rectDone;
	
	public int noOfStagsPlayer;
	public int noOfStagsVillagers;

	public Texture playerImg;
	public Texture BarterWindow;
	public Texture stagImg,RabbitImg;
	public Texture quiverImg, arrowImg;
	public Texture milkBottleImg,waterBottleImg;
	public	Rect rectStartStag;	
	public	Rect rectStartStag1;
	
	/// <summary>
	/// Icon rects for the player's side, indexed from 0 to NoOfStagsPlayer-1 when drawing and
	/// hit-testing, so the array must be at least that long; rectStagImg1 plays the same role for
	/// the villagers.
	/// </summary>
	public	Rect[] rectStagImg;
	public	Rect[] rectStagImg1;
	
	/// <summary>
	/// True from the frame an icon is grabbed until the mouse is released; while it is true no new
	/// grab is tested, and movingObjectIndex points into the array chosen by name1.
	/// </summary>
	bool movingObject=false;
		
	int movingObjectIndex=-1;
	
	Vector3 mousePos;
	Vector2 startPos;
	Vector2 endPos;
	
	[System.NonSerialized]
	public static bool isBarter=false;
	[System.NonSerialized]
	public static bool check=false;
	/// <summary>
	/// Captured once in Start, so a later resolution change does not move the layout.
	/// </summary>
	float SW,SH;
	
	public bool calculateBart=true;
	[System.NonSerialized]
	public static string	name1=string.Empty;

	public virtual void Start () 
	{
		SW=Screen.width;
		SH=Screen.height;
		check=true;
		
		isBarter=false;
		
		// Each side's first icon rect at Start becomes its home spot: icons dropped elsewhere snap
		// back there, and the other side's home spot is where a drop counts as a trade.
		rectStartStag=rectStagImg[0];
		rectStartStag1=rectStagImg1[0];
		// Width and height both scale with SH, so the Done button keeps its shape on any aspect
		// ratio.
		rectDone=new Rect(SW*0.44f, SH*0.82f, SH*0.25f, SH*0.13f);
	}
	public virtual void OnGUI () 
	{
			if(isBarter)
			{
				GUI.DrawTexture (new Rect (SW*0.07f, SH*0.1f, SH*0.6f, SH*0.74f), BarterWindow);
				GUI.DrawTexture (new Rect (SW*0.63f, SH*0.1f, SH*0.6f, SH*0.74f), BarterWindow);
				GUI.DrawTexture (new Rect (SW*0.42f, SH*0.2f, SH*0.3f, SH*0.6f), playerImg);
				
				// Counting down draws index 0 last, so it sits on top of the others.
				for(int i=PlayerPrefs.GetInt("NoOfStagsPlayer")-1;i>=0;i--)
					GUI.DrawTexture(rectStagImg[i],stagImg);
					
				for(int i=PlayerPrefs.GetInt("NoOfStagsVillagers")-1;i>=0;i--)
					GUI.DrawTexture(rectStagImg1[i],stagImg);
					
				if(GUI.Button(rectDone,string.Empty,guiSkin.customStyles[8]) )
				{
					// check is set again so that the next opening reseeds NoOfStagsPlayer in
					// Update.
					FireButton.noOfStags=PlayerPrefs.GetInt("NoOfStags");
					isBarter=false;
					check=true;
					Time.timeScale=1f;
				}
				GUI.Label(new Rect(SW*0.15f,SH*0.35f,SH*0.05f, SH*0.05f)," "+PlayerPrefs.GetInt("NoOfStagsPlayer"),guiSkin.customStyles[0]);	
				GUI.Label(new Rect(SW*0.71f,SH*0.35f,SH*0.05f, SH*0.05f)," "+PlayerPrefs.GetInt("NoOfStagsVillagers"),guiSkin.customStyles[0]);	
			}	
	}
	public virtual void Update () 
	{

		// Runs once per barter opening because check is cleared; NoOfStagsPlayer is seeded from NoOfStags.
		if(check && isBarter)
		{		
			noOfStagsVillagers=PlayerPrefs.GetInt("NoOfStagsVillagers");
			noOfStagsPlayer=PlayerPrefs.GetInt("NoOfStags");
			PlayerPrefs.SetInt("NoOfStagsPlayer",PlayerPrefs.GetInt("NoOfStags"));
			PlayerPrefs.Save();
			check=false;
		}
		
	if(Input.GetMouseButton(0) && !movingObject )
		{
			
			Vector3 vec;
			// Input.mousePosition counts y up from the bottom, while GUI rects count down from the
			// top, so y is flipped before Contains.
			vec = new Vector3(Input.mousePosition.x, Screen.height-Input.mousePosition.y,0);
			
			if(!movingObject)
			{
			
				for(int i=PlayerPrefs.GetInt("NoOfStagsPlayer")-1;i>=0;i--)
				{
					// GetMouseButtonDown is true only on the press frame, so sliding a held button
					// over an icon grabs nothing. Player icons are tested first and win where they
					// overlap villager icons.
					if(rectStagImg[i].Contains(vec)&& Input.GetMouseButtonDown(0))					
					{
						calculateBart=true;
						mousePos=Input.mousePosition;
						movingObject=true;
						movingObjectIndex=i;
						name1="i";
						break;						
					}
				}
			}
			
			
			
			if(!movingObject)
			{
				
				for(int i=PlayerPrefs.GetInt("NoOfStagsVillagers")-1;i>=0;i--)
				{
					if(rectStagImg1[i].Contains(vec)&& Input.GetMouseButtonDown(0))
					{
						calculateBart=true;
						mousePos=Input.mousePosition;
						movingObject=true;
						movingObjectIndex=i;
						name1="n";
						break;
					}	
				
				}
			}
			
				
					
		}
		if(movingObject)
		{	
			Vector3 vec;
			vec = new Vector3(Input.mousePosition.x, Screen.height-Input.mousePosition.y,0);
			
			
			if(name1=="i")
			if(rectStagImg[movingObjectIndex].Contains(vec))
			{
					// Mouse y grows upward and GUI y grows downward, so x adds the delta and y
					// subtracts it: a move from (100,200) to (110,190) shifts the rect by +10 in x
					// and +10 in y.
					rectStagImg[movingObjectIndex].x=rectStagImg[movingObjectIndex].x+(Input.mousePosition-mousePos).x;
					rectStagImg[movingObjectIndex].y=rectStagImg[movingObjectIndex].y-(Input.mousePosition-mousePos).y;
			}
		
			if(name1=="n")
			if(rectStagImg1[movingObjectIndex].Contains(vec))
			{
					rectStagImg1[movingObjectIndex].x=rectStagImg1[movingObjectIndex].x+(Input.mousePosition-mousePos).x;
					rectStagImg1[movingObjectIndex].y=rectStagImg1[movingObjectIndex].y-(Input.mousePosition-mousePos).y;
			}
			// Storing the position each frame makes the delta a per-frame step rather than a total
			// since the grab.
			mousePos=Input.mousePosition;		
			
		}
		
		if(Input.GetMouseButtonUp(0) && isBarter  )
		{
			movingObject=false;
				
			if( name1=="n")
			{
				// A drop counts as a trade when the icon's x lands within 20 pixels of the other
				// side's start rect; y is ignored. calculateBart, set by the grab, allows one trade.
				if(Mathf.Abs(rectStartStag.x-rectStagImg1[movingObjectIndex].x)<20 && calculateBart)
				{
					// The villager icon lands on the player's home spot, and NoOfStags is written
					// with the new player count so the Done button passes it to FireButton.
					rectStagImg1[movingObjectIndex]=rectStartStag;
					calculateBart=false;
					noOfStagsVillagers=noOfStagsVillagers-1;
					noOfStagsPlayer=noOfStagsPlayer+1;
					
					
					
					PlayerPrefs.SetInt("NoOfStagsVillagers",noOfStagsVillagers);
					PlayerPrefs.SetInt("NoOfStagsPlayer",noOfStagsPlayer);
					PlayerPrefs.SetInt("NoOfStags",noOfStagsPlayer);
					PlayerPrefs.Save();
					
					
				}
				else if(calculateBart)
				{
					// A drop outside the 20-pixel band returns the icon to the villagers' home
					// spot.
					rectStagImg1[movingObjectIndex]=rectStartStag1;
				}
			}
			if(name1=="i")
			{
				// Mirrors the villager case: a player icon dropped within 20 pixels in x of the
				// villagers' home spot gives one stag to the villagers.
				if(Mathf.Abs(rectStartStag1.x-rectStagImg[movingObjectIndex].x)<20 && calculateBart)
				{
					rectStagImg[movingObjectIndex]=rectStartStag1;
					calculateBart=false;
						noOfStagsVillagers=noOfStagsVillagers+1;
						noOfStagsPlayer=noOfStagsPlayer-1;
					
					
					
					PlayerPrefs.SetInt("NoOfStagsVillagers",noOfStagsVillagers);
					PlayerPrefs.SetInt("NoOfStagsPlayer",noOfStagsPlayer);
					PlayerPrefs.SetInt("NoOfStags",noOfStagsPlayer);
					PlayerPrefs.Save();
				}
				// This is a plain if rather than else if, but calculateBart was just cleared on a
				// trade, so the snap-back runs only when no trade happened.
				if(calculateBart)
				{
					rectStagImg[movingObjectIndex]=rectStartStag;
				}
			}
		}
		
		
		
		
		
	}
}
