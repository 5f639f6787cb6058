/*
 * Runs a drag-and-drop barter screen on Unity's immediate-mode GUI, active only while the static
 * isBarter flag is set. Update hit-tests the pointer against per-slot rects for the player's
 * images and the villagers' images (the arrays ending in 1) and drags the grabbed rect. On release
 * it either counts a stag or rabbit trade, or sends the rect back to a start rect. Counts are held
 * in static fields and written to PlayerPrefs as each trade happens, and OnGUI draws both panels
 * from the saved values. Start must run first because it fills index 0 of each start array.
 */
using UnityEngine;

[System.Serializable]
public class TouchHandler : MonoBehaviour {
	public GUISkin guiSkin;
	Rect rectDone;
	public static bool isDraw;
	/// <summary>
	/// Gates all input handling and drawing here; Start and the Done button clear it, and nothing
	/// in this class sets it true.
	/// </summary>
	public static bool isBarter;

	/// <summary>
	/// When true, the first Update of a barter session reloads the counts from PlayerPrefs and then
	/// clears it; the Done button sets it again for the next session.
	/// </summary>
	public static bool check=false;

	public Texture playerImg;
	public Texture BarterWindow;
	
	public Texture stagImg;
	public Texture RabbitImg;
	public Texture quiverImg;
	public Texture arrowImg;
	public Texture milkBottleImg;
	public Texture waterBottleImg;
	
    public Texture stagImg1;
	public Texture RabbitImg1;
	public Texture quiverImg1;
	public Texture arrowImg1;
	public Texture milkBottleImg1;
	public Texture waterBottleImg1;
	
	/// <summary>
	/// Working copies of the saved counts; each trade changes them by one and writes them straight
	/// back to PlayerPrefs.
	/// </summary>
	public static int noOfStagsPlayer;
	public static int noOfRabbitsPlayer;
	public static int noOfStagsVillagers;
	public static int noOfRabbitsVillagers;

	/// <summary>
	/// Home rects per slot; Start copies only index 0 from the image arrays, so other indices keep
	/// their serialized values.
	/// </summary>
	public Rect[] rectStartStag;
	public Rect[] rectStartRabbit;
	public Rect[] rectStartQuiver;
	public Rect[] rectStartWater;
	public Rect[] rectStartMilk;

	public Rect[] rectStartStag1;
	public Rect[] rectStartRabbit1;
	public Rect[] rectStartQuiver1;
	public Rect[] rectStartWater1;
	public Rect[] rectStartMilk1;

	/// <summary>
	/// Current on-screen rects in GUI coordinates (y grows downward); dragging moves them in place.
	/// </summary>
	public Rect[] rectStagImg;
	public Rect[] rectRabbitImg;
	public Rect[] rectQuiverImg;
	public Rect[] rectMilkBottleImg;
	public Rect[] rectWaterBottleImg;

	public Rect[] rectStagImg1;
	public Rect[] rectRabbitImg1;
	public Rect[] rectQuiverImg1;
	public Rect[] rectMilkBottleImg1;
	public Rect[] rectWaterBottleImg1;

	/// <summary>
	/// True from a press on an image until the next release; while set, Update skips hit-testing
	/// and only drags.
	/// </summary>
	bool movingObject = false;
	int movingObjectIndex = 0;
	/// <summary>
	/// Pointer position in screen coordinates (y grows upward) at the last drag step, used to get
	/// each frame's movement.
	/// </summary>
	Vector3 mousePos;
	Vector2 startPos;
	Vector2 endPos;
	int x = 0;
	public Touch touch;
	/// <summary>
	/// Read once in Start, so later resolution changes do not move the layout.
	/// </summary>
	float SW;
	float SH;
	/// <summary>
	/// Set when a stag or rabbit is grabbed and cleared when a trade is counted, so only one trade
	/// is counted per grab.
	/// </summary>
	public bool calculateBart = true;



	public void Start () {
		SW = Screen.width;
		SH = Screen.height;
		check = true;
		isDraw = false;
		rectStartStag[0]=rectStagImg[0];
		rectStartStag1[0]=rectStagImg1[0];
		rectStartQuiver[0]=rectQuiverImg[0];
		rectStartWater[0]=rectWaterBottleImg[0];
		rectStartMilk[0]=rectMilkBottleImg[0];
		rectStartRabbit[0]=rectRabbitImg[0];
		rectStartRabbit1[0]=rectRabbitImg1[0];
		rectStartQuiver1[0]=rectQuiverImg1[0];
		rectStartWater1[0]=rectWaterBottleImg1[0];
		rectStartMilk1[0]=rectMilkBottleImg1[0];
		// Width and height both scale with screen height, which keeps the button's shape; at
		// 1920x1080 it is (844.8, 885.6, 270, 140.4).
		rectDone=new Rect(SW*0.44f,SH*0.82f,SH*0.25f,SH*0.13f);
		isBarter = false;
		
	}
	/// <summary>
	/// Tag of the dragged group: i to m are the player's groups and n to r the villagers'. It stays
	/// set after release.
	/// </summary>
	public static string name1 = "";
	public void Update () {
		if(check && isBarter){
		noOfStagsVillagers=PlayerPrefs.GetInt("NoOfStagsVillagers");
		noOfStagsPlayer=PlayerPrefs.GetInt("NoOfStags");
		noOfRabbitsVillagers=PlayerPrefs.GetInt("NoOfRabbitsVillagers");
		noOfRabbitsPlayer=PlayerPrefs.GetInt("NoOfRabbits");
		// Player stags are hit-tested and drawn by the NoOfStagsPlayer key, so it is synced from
		// NoOfStags before any drag.
		PlayerPrefs.SetInt("NoOfStagsPlayer",PlayerPrefs.GetInt("NoOfStags"));
		PlayerPrefs.Save();
		check = false;
		}
		// Logs both saved player counts every frame, whether or not a barter is open.
		print("...ssss......"+PlayerPrefs.GetInt("NoOfStags"));
		print("...rrrr......"+PlayerPrefs.GetInt("NoOfRabbits"));
		// Flips y so the pointer matches the GUI rects. Groups are scanned in a fixed order, and
		// the first group with a hit starts the drag.
		if(Input.GetMouseButton(0) && !movingObject && isBarter) {
			Vector3 mousePosition = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0);
			if(!movingObject){
			// Scans from the highest slot down. The break stops at the first hit even if the
			// button was not pressed this frame, so sliding onto an image with the button already
			// held picks nothing up.
			for (var i=PlayerPrefs.GetInt("NoOfStagsPlayer")-1;i>-1;i-- ) {
				if(rectStagImg[i].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							calculateBart = true;
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = i;
							name1="i";
						}
					break;
				}
			}
			}
			if(!movingObject){
			// Player rabbits and villager stags use counts from PlayerPrefs. The item groups and
			// villager rabbits scan their whole arrays.
			for (var j=PlayerPrefs.GetInt("NoOfRabbits")-1;j>-1;j-- ) {
				if(rectRabbitImg[j].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							calculateBart = true;
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = j;
							name1="j";
						}
					break;
				}
			}
			}
			if(!movingObject){
			for (var k=rectQuiverImg.Length-1;k>-1;k--) {
				if(rectQuiverImg[k].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = k;
							name1="k";
						}
					break;
				}
			}
			}
			if(!movingObject){
			for (var l=rectWaterBottleImg.Length-1;l>-1;l-- ) {
				if(rectWaterBottleImg[l].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = l;
							name1="l";
						}
					break;
				}
			}
			}
			if(!movingObject){
			for (var m=rectMilkBottleImg.Length-1;m>-1;m-- ) {
				if(rectMilkBottleImg[m].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = m;
							name1="m";
						}
					break;
				}
			}
			}
			if(!movingObject){
			for (var i2=PlayerPrefs.GetInt("NoOfStagsVillagers")-1;i2>-1;i2-- ) {
				if(rectStagImg1[i2].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							calculateBart = true;
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = i2;
							name1="n";
						}
					break;
				}
			}
			}
			if(!movingObject){
			for (var j2=rectRabbitImg1.Length-1;j2>-1;j2-- ) {
				if(rectRabbitImg1[j2].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							calculateBart = true;
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = j2;
							name1="o";
						}
					break;
				}
			}
			}
			if(!movingObject){
			for (var k2=rectQuiverImg1.Length-1;k2>-1;k2-- ) {
				if(rectQuiverImg1[k2].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = k2;
							name1="p";
						}
					break;
				}
			}
			}
			if(!movingObject){
			for (var l2=rectWaterBottleImg1.Length-1;l2>-1;l2-- ) {
				if(rectWaterBottleImg1[l2].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = l2;
							name1="q";
						}
					break;
				}
			}
			}
			if(!movingObject){
			for (var m2=rectMilkBottleImg1.Length-1;m2>-1;m2-- ) {
				if(rectMilkBottleImg1[m2].Contains(mousePosition)){
					if (Input.GetMouseButtonDown(0)) {
							mousePos = Input.mousePosition;
							movingObject = true;
							movingObjectIndex = m2;
							name1="r";
						}
					break;
				}
			}
			}
		} else if(movingObject) {
			// Reached on every frame while a drag is active, whether or not the button is still
			// held.
			Vector3 tempMousePos = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0);
			 // Moves only while the pointer stays inside the rect. For example, a screen move from
			 // (300,400) to (310,395) gives delta (10,-5), so x gains 10 and y gains 5.
			 if(name1=="i" && rectStagImg[movingObjectIndex].Contains(tempMousePos)){
						rectStagImg[movingObjectIndex].x = rectStagImg[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectStagImg[movingObjectIndex].y = rectStagImg[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					if(name1=="j" && rectRabbitImg[movingObjectIndex].Contains(tempMousePos)){
						rectRabbitImg[movingObjectIndex].x = rectRabbitImg[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectRabbitImg[movingObjectIndex].y = rectRabbitImg[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					if(name1=="k" && rectQuiverImg[movingObjectIndex].Contains(tempMousePos)){
						rectQuiverImg[movingObjectIndex].x = rectQuiverImg[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectQuiverImg[movingObjectIndex].y = rectQuiverImg[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					if(name1=="l" && rectWaterBottleImg[movingObjectIndex].Contains(tempMousePos)){
						rectWaterBottleImg[movingObjectIndex].x = rectWaterBottleImg[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectWaterBottleImg[movingObjectIndex].y = rectWaterBottleImg[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					if(name1=="m" && rectMilkBottleImg[movingObjectIndex].Contains(tempMousePos)){
						rectMilkBottleImg[movingObjectIndex].x = rectMilkBottleImg[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectMilkBottleImg[movingObjectIndex].y = rectMilkBottleImg[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					if(name1=="n" && rectStagImg1[movingObjectIndex].Contains(tempMousePos)){
						rectStagImg1[movingObjectIndex].x = rectStagImg1[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectStagImg1[movingObjectIndex].y = rectStagImg1[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					if(name1=="o" && rectRabbitImg1[movingObjectIndex].Contains(tempMousePos)){
						rectRabbitImg1[movingObjectIndex].x = rectRabbitImg1[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectRabbitImg1[movingObjectIndex].y = rectRabbitImg1[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					if(name1=="p" && rectQuiverImg1[movingObjectIndex].Contains(tempMousePos)){
						rectQuiverImg1[movingObjectIndex].x = rectQuiverImg1[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectQuiverImg1[movingObjectIndex].y = rectQuiverImg1[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					if(name1=="q" && rectWaterBottleImg1[movingObjectIndex].Contains(tempMousePos)){
						rectWaterBottleImg1[movingObjectIndex].x = rectWaterBottleImg1[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectWaterBottleImg1[movingObjectIndex].y = rectWaterBottleImg1[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					if(name1=="r" && rectMilkBottleImg1[movingObjectIndex].Contains(tempMousePos)){
						rectMilkBottleImg1[movingObjectIndex].x = rectMilkBottleImg1[movingObjectIndex].x + (Input.mousePosition - mousePos).x;
						rectMilkBottleImg1[movingObjectIndex].y = rectMilkBottleImg1[movingObjectIndex].y - (Input.mousePosition - mousePos).y;
					}
					// Updated even when nothing moved, so if the pointer slips off the image the
					// rect stays behind and does not jump to catch up.
					mousePos = Input.mousePosition;
		} // End of movingObject Input.GetMouseButton(0)
		// Any release runs this block, and the previous name1 and movingObjectIndex are still in
		// place.
		if(Input.GetMouseButtonUp(0) && isBarter) {
			movingObject = false;
			if(name1=="n"){
				// Any area overlap with the other side's first start rect counts as a trade. For
				// example, player 3 and villagers 2 become player 4 and villagers 1.
				if(rectStartStag[0].Overlaps(rectStagImg1[movingObjectIndex]) && calculateBart){
					calculateBart = false;
					rectStagImg1[movingObjectIndex] = rectStartStag[0];
					noOfStagsVillagers--;
					noOfStagsPlayer++;
					PlayerPrefs.SetInt("NoOfStagsVillagers",noOfStagsVillagers);
					PlayerPrefs.SetInt("NoOfStagsPlayer",noOfStagsPlayer);
					// Mirrors the player stag count into NoOfStags, which the Done button hands to
					// FireButton.
					PlayerPrefs.SetInt("NoOfStags",PlayerPrefs.GetInt("NoOfStagsPlayer"));
					PlayerPrefs.Save();
				}else{
					rectStagImg1[movingObjectIndex] = rectStartStag1[0];
				}
			}else if(name1=="i"){
				if(rectStartStag1[0].Overlaps(rectStagImg[movingObjectIndex]) && calculateBart){
					calculateBart = false;
					rectStagImg[movingObjectIndex] = rectStartStag1[0];
					noOfStagsVillagers++;
					noOfStagsPlayer--;
					PlayerPrefs.SetInt("NoOfStagsVillagers",noOfStagsVillagers);
					PlayerPrefs.SetInt("NoOfStagsPlayer",noOfStagsPlayer);
					PlayerPrefs.SetInt("NoOfStags",PlayerPrefs.GetInt("NoOfStagsPlayer"));
					PlayerPrefs.Save();
				}else{
					rectStagImg[movingObjectIndex] = rectStartStag[0];
				}
			}
			
			if(name1=="o"){
				// Rabbit trades take the same calculateBart guard as stags, so a release without a
				// new grab changes no counts.
				if(rectStartRabbit[0].Overlaps(rectRabbitImg1[movingObjectIndex]) && calculateBart){
					calculateBart = false;
					rectRabbitImg1[movingObjectIndex] = rectStartRabbit[0];
					noOfRabbitsVillagers--;
					noOfRabbitsPlayer++;
					PlayerPrefs.SetInt("NoOfRabbitsVillagers",noOfRabbitsVillagers);
					// Rabbits keep the player count directly under NoOfRabbits; there is no
					// separate player key.
					PlayerPrefs.SetInt("NoOfRabbits",noOfRabbitsPlayer);
					PlayerPrefs.Save();
					}else{
					rectRabbitImg1[movingObjectIndex] = rectStartRabbit1[0];
					}
			}else if(name1=="j"){
				if(rectStartRabbit1[0].Overlaps(rectRabbitImg[movingObjectIndex]) && calculateBart){
					calculateBart = false;
					rectRabbitImg[movingObjectIndex] = rectStartRabbit1[0];
					noOfRabbitsVillagers++;
					noOfRabbitsPlayer--;
					PlayerPrefs.SetInt("NoOfRabbitsVillagers",noOfRabbitsVillagers);
					PlayerPrefs.SetInt("NoOfRabbits",noOfRabbitsPlayer);
					PlayerPrefs.Save();
					}else{
					rectRabbitImg[movingObjectIndex] = rectStartRabbit[0];
					}
			}
			

			// A gap under 2 pixels between matching player and villager rects snaps the image onto
			// its counterpart; otherwise it returns to its start rect at the same index. A stag's
			// index is no item's, so a stag release leaves the items alone.
			if(name1!="i" && name1!="n"){
			// The test uses the signed difference. Villager x 101 and player x 100 gives 1, so the
			// player rect takes the villager rect, and so does any villager rect lying to the
			// left. Villager x 500 gives 400, so the player rect goes home.
			if(rectQuiverImg1[movingObjectIndex].x-rectQuiverImg[movingObjectIndex].x<2){
					rectQuiverImg[movingObjectIndex] = rectQuiverImg1[movingObjectIndex];
					}else{
			rectQuiverImg[movingObjectIndex] = rectStartQuiver[movingObjectIndex];
					}
					
			if(rectMilkBottleImg1[movingObjectIndex].x-rectMilkBottleImg[movingObjectIndex].x<2){
					rectMilkBottleImg[movingObjectIndex] = rectMilkBottleImg1[movingObjectIndex];
					}else{
			rectMilkBottleImg[movingObjectIndex] = rectStartMilk[movingObjectIndex];
					}
					
			if(rectWaterBottleImg1[movingObjectIndex].x-rectWaterBottleImg[movingObjectIndex].x<2){
					rectWaterBottleImg[movingObjectIndex] = rectWaterBottleImg1[movingObjectIndex];
					}else{
			rectWaterBottleImg[movingObjectIndex] = rectStartWater[movingObjectIndex];
					}
					
			// This runs for rabbit releases as well, after the trade branch above has already
			// placed the rabbit rect.
			if (rectRabbitImg1[movingObjectIndex].x-rectRabbitImg[movingObjectIndex].x<2){
				rectRabbitImg1[movingObjectIndex] = rectRabbitImg[movingObjectIndex];
			}else{
			rectRabbitImg1[movingObjectIndex] = rectStartRabbit1[movingObjectIndex];
			}
			
			// This second pass compares again after the player rect may have moved. If the player
			// rect just took the villager rect, the difference is 0 and the villager rect stays
			// where it is.
			if(rectQuiverImg1[movingObjectIndex].x-rectQuiverImg[movingObjectIndex].x<2){
					rectQuiverImg1[movingObjectIndex] = rectQuiverImg[movingObjectIndex];
					}else{
			rectQuiverImg1[movingObjectIndex] = rectStartQuiver1[movingObjectIndex];
					}
							
			if(rectMilkBottleImg1[movingObjectIndex].x-rectMilkBottleImg[movingObjectIndex].x<2){
					rectMilkBottleImg1[movingObjectIndex] = rectMilkBottleImg[movingObjectIndex];
					}else{
			rectMilkBottleImg1[movingObjectIndex] = rectStartMilk1[movingObjectIndex];
					}
					
											
			if(rectWaterBottleImg1[movingObjectIndex].x-rectWaterBottleImg[movingObjectIndex].x<2){
					rectWaterBottleImg1[movingObjectIndex] = rectWaterBottleImg[movingObjectIndex];
					}else{
			rectWaterBottleImg1[movingObjectIndex] = rectStartWater1[movingObjectIndex];
					}	
			}
		}
		
	}
/// <summary>
/// Unity can call this several times per frame, once per GUI event. The Done button's click is
/// detected here.
/// </summary>
public void OnGUI(){

if(isBarter){
		// At 1920x1080 the panels span x 134.4 to 782.4 and x 1209.6 to 1857.6.
		GUI.DrawTexture(new Rect(SW*0.07f,SH*0.1f,SH*0.6f,SH*0.74f),BarterWindow);
		GUI.DrawTexture(new Rect(SW*0.63f,SH*0.1f,SH*0.6f,SH*0.74f),BarterWindow);
		GUI.DrawTexture(new Rect(SW*0.42f,SH*0.2f,SH*0.3f,SH*0.6f),playerImg);
	
   // The button's style is customStyles[8], so the skin needs at least nine custom styles.
   if(GUI.Button(rectDone,"",guiSkin.customStyles[8])){
    FireButton.noOfStags=PlayerPrefs.GetInt("NoOfStags");
    isBarter=false;
    // Ends the session and rearms the count reload for the next one. The timeScale of 1 restores
    // normal game time.
    check=true;
    Time.timeScale=1;

   }

}

// This reads the flag again, so the frame in which Done is clicked draws no labels or images.
if(isBarter){
///////////////LABEL
	GUI.Label(new Rect(SW*0.15f,SH*0.35f,SH*0.05f,SH*0.05f)," "+PlayerPrefs.GetInt("NoOfStagsPlayer"),guiSkin.customStyles[0]);
	GUI.Label(new Rect(SW*0.71f,SH*0.35f,SH*0.05f,SH*0.05f)," "+PlayerPrefs.GetInt("NoOfStagsVillagers"),guiSkin.customStyles[0]);
	// One image per stag or rabbit, in slots 0 to count - 1, the slots that Update picks from.
	for(var j=PlayerPrefs.GetInt("NoOfStagsPlayer")-1;j>-1;j--){
		GUI.DrawTexture(rectStagImg[j],stagImg);
		}
	for(var j1=PlayerPrefs.GetInt("NoOfRabbits")-1;j1>-1;j1--){
		GUI.DrawTexture(rectRabbitImg[j1],RabbitImg);
		}
	for(var k=PlayerPrefs.GetInt("NoOfStagsVillagers")-1;k>-1;k--){
		GUI.DrawTexture(rectStagImg1[k],stagImg);
		}
		// Villager items are drawn as three fixed slots, 2 down to 0.
		for(var k2=2;k2>-1;k2--){
		GUI.DrawTexture(rectQuiverImg1[k2],quiverImg);
		}
		for(var k3=2;k3>-1;k3--){
		GUI.DrawTexture(rectWaterBottleImg1[k3],waterBottleImg);
		}
		for(var k4=2;k4>-1;k4--){
		GUI.DrawTexture(rectMilkBottleImg1[k4],milkBottleImg);
		}
}
}//**ONGUI CLOSE**************

/// <summary>
/// Empty body, and nothing in this class calls it.
/// </summary>
public void Main () {

}
}
