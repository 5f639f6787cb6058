/*
 * Runs one level's play session and its on-screen interface. Start lays out the buttons as
 * fractions of the screen, hides the five level intro overlays and resets the shared static flags.
 * Update handles Escape pausing, the banner ad, the camera zoom and the checks for death and low
 * health. OnGUI draws, in order, the HUD, the sensitivity panel, the pause, mission-complete and
 * game-over dialogs, and the intro overlay. Time.timeScale doubles as the pause switch, with 0
 * freezing play behind a dialog and 1 resuming it. Static fields (isPause, levelFailed,
 * missionComplete, onDeath, score, MAX_HEALTH) share state with other scripts, and Invoke
 * schedules the delayed steps in scaled time.
 */
using UnityEngine;

[System.Serializable]
public class GameController : MonoBehaviour {
		
	
		public GameObject BarterCam;
		public Transform Player;

		public Transform target;
		public Transform target1T;
		public Transform target2T;
		public Transform target3T;

		public Texture texCtrl;
		public Texture controlText;
		public Texture plusText;
		public Texture minusText;

		/// <summary>
		/// While true, the sensitivity panel is drawn, the HUD is hidden and Escape is ignored. The
		/// sens button sets it together with timeScale 0, and the Done button clears it.
		/// </summary>
		public bool isCtrl=false;
	
		public Texture TexRabbits;
		public Texture TexStag;
		public Texture SeagullTex;

		/// <summary>
		/// There is one intro overlay per level, picked by MainMenu.count from 1 to 5. Start makes
		/// each one transparent, OnGUI fades the current one in, and its OK button disables it.
		/// Escape can pause only after at least one of them is disabled.
		/// </summary>
		public GUITexture oneText;
		public GUITexture twoText;
		public GUITexture threeText;
		public GUITexture fourText;
		public GUITexture fiveText;

		/// <summary>
		/// Set by okbuttonfunc, 3 seconds of scaled time after Start, and it makes OnGUI draw the
		/// OK button over the intro overlay.
		/// </summary>
		public bool isbutton;
	
		/// <summary>
		/// Gates the HUD. Start sets it at once in practice; otherwise it stays false until the
		/// intro OK button is pressed.
		/// </summary>
		public bool isGUI;
	
		
	
		/// <summary>
		/// Alpha for the intro overlay fade. Each OnGUI call adds 0.005 until it reaches 0.5
		/// (levels 1 and 2) or 0.4 (levels 3 to 5). Starting from 0, about 100 calls reach 0.5.
		/// </summary>
		public float intForTex;

		/// <summary>
		/// One-shot guard, armed in Start, so that the mission-complete interstitial is requested
		/// once rather than on every GUI call.
		/// </summary>
		public bool levelComplete;
		/// <summary>
		/// In level 5 the stag and rabbit counters, the barter button and the clock bar appear only
		/// after that level's OK button sets this.
		/// </summary>
		public static bool isGraphic;
		public static bool isSecondLevel;
		public static bool levelFailed;

		/// <summary>
		/// Follows Update: true while timeScale is 0, false while it is 1. When true, the normal
		/// target pointer is not drawn.
		/// </summary>
		public static bool iscrossbars;
		/// <summary>
		/// When true, the health image for Playerhealth 2 or 1 is skipped. blinking and blinkingg
		/// flip it every 0.5 s, and that makes the bar flash.
		/// </summary>
		public static bool blink;
		/// <summary>
		/// Lets Update start the blink chain once per Start, on the first frame Playerhealth equals
		/// 2.
		/// </summary>
		public static bool blinkcontrol;
		

		private int aa;
		public int w;
		public int h;

		public float adjust=1;

		public Texture level1Instruction;
		public Texture level2Instruction;
		public Texture level3Instruction;
		
		/// <summary>
		/// Health bar images indexed by FireButton.Playerhealth from 12 down to 1. blankbar is
		/// drawn for any other value.
		/// </summary>
		public Texture twelve;
		public Texture eleven;
		public Texture ten;
		public Texture nine;
		public Texture eight;
		public Texture seven;
		public Texture six;
		public Texture five;
		public Texture four;
		public Texture three;
		public Texture two;
		public Texture one;
		public Texture blankbar;
		public Texture healthBackTex;
		
		public Texture joystickTex;
		public Texture timerTexture;
		public Texture stagsTexture;

		int[] lapTimes;
		

		Texture targetPointer;
		
		
	
		
		public GUISkin guiSkin;
		public GUISkin mySkin;
		
		public Texture texPause;
	
		Texture texResume;
	
		Texture texRestart;
	
		Texture texMenu;
		
		public Texture texBG;
		
		public GUITexture texBGGray;
	
		public Texture pausetex;
	
		public Texture gameOver;
		public Texture TimeOver;
		public Texture practice;
		public Texture missionCom;
		public Texture missionComLast;

		public static bool isPause;
		Texture clockBG;
		Texture clockFG;
		
		Texture thirstBG;
		Texture thirstFG;
		
		
		public Texture levelClearTex;
		
		public Texture comingsoon;
		public Texture snipper;

		
		
		public Texture texSnipper;
		
		public Texture FireTexture;
		public Texture FireTextureHover;
		
		public Texture CoinTexture;
		
		
		
		
		public Texture stagTex;
		public Texture boarTex;
		public Texture wolfTex;
		public Texture EleTex;
		public Texture bearTex;
		public Texture lionTex;

		
		
		/// <summary>
		/// In level 5 this is kept equal to MAX_HEALTH and sizes the clock bar, except when
		/// MAX_HEALTH is exactly 999.
		/// </summary>
		public float currentHealth;
		
		
	
		/// <summary>
		/// Clock bar geometry, computed once in Start from Screen.width.
		/// </summary>
		int btnHealthX;
		int btnHealthY;
	
		int btnHealthWidth;
		int btnHealthHeight;

		/// <summary>
		/// The sniper toggle is accepted only while Time.time is greater than this; at 0 it is open
		/// from the start.
		/// </summary>
		public int timeReload=0;
		
		/// <summary>
		/// One-shot ad flags. Each is cleared when its interstitial is requested and set again when
		/// the matching dialog is left or the scene restarts.
		/// </summary>
		public bool isDeathAds=false;
		public bool LevelClearAds=false;
		public bool isPauseAds=true;
		
		public GameObject joystick;
		public GameObject touchpad;
		public GameObject roundTex;
		public GameObject fireButton;
		
		public GameObject level;
		
		public static bool stage1;
	
		public static bool stage2;
		public static bool stage3;
		public static bool stage4;
		public static bool stage5;
	
		/// <summary>
		/// Toggled by the sniper button. While true, a shot zooms the camera to a field of view of
		/// 20.
		/// </summary>
		public static bool isSnipper;
	
		
		
		public GameObject playerRagdoll;
		/// <summary>
		/// Static, so it outlives a scene load; Start resets it to 0. It is compared with bestScore
		/// when a mission completes or fails.
		/// </summary>
		public static int score;
		private int bestScore;
		/// <summary>
		/// In level 5 this acts as a draining clock. Start sets it to 1000, and OnGUI lowers it and
		/// checks it against 225, 100, 50 and 0 for the gray overlay and for death.
		/// </summary>
		public static float MAX_HEALTH;
		public static bool playerDeath;
		public static bool onDeath;
		
		public static bool missionComplete;
		
		
		public AudioClip buttonClick;
		
		private string textTime;
		
		private int minutes;
		private int seconds;
		private int fraction;
		
		/// <summary>
		/// Each button has a current rectangle plus Normal and Hover variants. HoverControl copies
		/// one variant into the current rectangle on every GUI call before it is drawn.
		/// </summary>
		public Rect rectDone;
		public Rect rectDoneNormal;
		public Rect rectDoneHover;
		
		
		
		public Rect rectBarter;
		public Rect rectBarterNormal;
		public Rect rectBarterHover;
		
		public Rect rectPause;
		public Rect rectPauseNormal;
		public Rect rectPauseHover;
		
		public Rect rectSens;
		public Rect rectSensNormal;
		public Rect rectSensHover;
		
		
		
		public Rect rectFire;
		public Rect rectFireNormal;
		public Rect rectFireHover;
		
		public Rect rectSniper;
		public Rect rectSniperNormal;
		public Rect rectSniperHover;
	 
		public Rect rectRestart;
		public Rect rectRestartNormal;
		public Rect rectRestartHover;
		public Rect rectMenu;
		public Rect rectMenuNormal;
		public Rect rectMenuHover;
		
		public Rect rectResume;
		public  Rect rectResumeNormal;
		public Rect rectResumeHover;
		

	// Use this for initialization
	public void Start () {
	
		// The static flags are reset first because statics keep their values across scene loads,
		// so a restart through LoadLevel would otherwise inherit the last run's pause, failure or
		// completion state.
		isGraphic = false;
		isCtrl = false;
		
		// Both width and height scale from Screen.width, so each button keeps its aspect ratio.
		// For example, at 1280x720 the normal Barter rectangle sits at (896, 25.2) and measures
		// 128x64.
		rectBarterNormal = new Rect(Screen.width*0.7f, Screen.height*0.035f, Screen.width*0.1f, Screen.width*0.05f);
		rectBarterHover = new Rect(Screen.width*0.69f, Screen.height*0.033f, Screen.width*0.12f, Screen.width*0.07f);
		
		// In level 5 the pause button moves to 22% of the width. That keeps it right of the clock
		// bar, which spans from 0.5% to about 17% of the width.
		if(MainMenu.count==5){
			rectPauseNormal = new Rect(Screen.width*0.22f, Screen.height*0.035f, Screen.width*0.05f, Screen.width*0.05f);
			rectPauseHover = new Rect(Screen.width*0.21f, Screen.height*0.033f, Screen.width*0.065f, Screen.width*0.065f);
		}else{
			rectPauseNormal = new Rect(Screen.width*0.05f, Screen.height*0.035f, Screen.width*0.05f, Screen.width*0.05f);
			rectPauseHover = new Rect(Screen.width*0.035f, Screen.height*0.033f, Screen.width*0.08f, Screen.width*0.08f);
		}
		
		rectSensNormal = new Rect(Screen.width*0.83f, Screen.height*0.025f, Screen.width*0.07f, Screen.width*0.07f);
		rectSensHover = new Rect(Screen.width*0.815f, Screen.height*0.023f, Screen.width*0.1f, Screen.width*0.1f);
		
		
		rectFireNormal = new Rect(Screen.width*0.80f, Screen.height*0.7f, Screen.width*0.17f, Screen.width*0.17f);
		rectFireHover = new Rect(Screen.width*0.78f, Screen.height*0.68f, Screen.width*0.2f, Screen.width*0.2f);
		
		rectSniperNormal = new Rect(Screen.width*0.85f, Screen.height*0.45f, Screen.width*0.11f, Screen.width*0.11f);
		rectSniperHover = new Rect(Screen.width*0.83f, Screen.height*0.43f, Screen.width*0.14f, Screen.width*0.14f);
		
		rectRestartNormal = new Rect(Screen.width*0.27f, Screen.height*0.49f, Screen.width*0.15f, Screen.width*0.1f);
		rectRestartHover = new Rect(Screen.width*0.257f, Screen.height*0.47f, Screen.width*0.18f, Screen.width*0.12f);
		
		rectMenuNormal= new Rect(Screen.width*0.425f, Screen.height*0.49f, Screen.width*0.15f, Screen.width*0.1f);
		rectMenuHover = new Rect(Screen.width*0.412f, Screen.height*0.47f, Screen.width*0.18f, Screen.width*0.12f);
		
		rectResumeNormal=new Rect(Screen.width*0.58f, Screen.height*0.49f, Screen.width*0.15f, Screen.width*0.1f);
		rectResumeHover = new Rect(Screen.width*0.567f, Screen.height*0.47f, Screen.width*0.18f, Screen.width*0.12f);
		
		
		rectDoneNormal= new Rect(Screen.width*0.415f, Screen.height*0.67f, Screen.width*0.15f, Screen.width*0.05f);
		rectDoneHover = new Rect(Screen.width*0.405f, Screen.height*0.65f, Screen.width*0.17f, Screen.width*0.075f);
		
		
		// Alpha 0 hides all five overlays; only the current level's overlay is faded in later by
		// OnGUI.
		Color oneColor = oneText.color;
		oneColor.a=0;
		oneText.color = oneColor;
		Color twoColor = twoText.color;
		twoColor.a=0;
		twoText.color = twoColor;
		Color threeColor = threeText.color;
		threeColor.a=0;
		threeText.color = threeColor;
		Color fourColor = fourText.color;
		fourColor.a = 0;
		fourText.color = fourColor;
		Color fiveColor = fiveText.color;
		fiveColor.a = 0;
		fiveText.color = fiveColor;
		// Outside practice, the HUD waits for the intro: 3 seconds later okbuttonfunc shows the OK
		// button and freezes time. In practice the HUD is shown at once.
		if(!MainMenu.Practice){
			
			Invoke("okbuttonfunc",3);
			isGUI=false;
			
			
		}
		else isGUI=true;
		// The OK button stays hidden until okbuttonfunc runs.
		isbutton=false;
		
		levelComplete=true;
		
		// Arms the blink chain and starts the health bar visible.
		blinkcontrol=true;
		blink=false;
		
		LevelClearAds=true;
		isDeathAds=true;
		
		AudioListener.volume = 1;
		
		w = Screen.width;
		h = Screen.height;
		
		PlayerPrefs.SetInt("selectlevel",1);
		PlayerPrefs.Save();
		
		iscrossbars=false;
		
		isPauseAds=true;
		levelFailed=false;
		
		// Time.timeScale is global and survives scene loads, and a previous dialog may have left
		// it at 0 or 0.2, so it is restored here.
		Time.timeScale = 1;
		
		minutes = 0;
		seconds = 0;
		fraction = 0;
		
		
		playerDeath = false;
		missionComplete = false;
		
		joystick.SetActive(true);
		touchpad.SetActive(true);
		onDeath = false;

		isPause=false;
		
		score=0;
		// GetInt returns 0 when no best score has been saved.
		bestScore=PlayerPrefs.GetInt("bestScore");
		
		btnHealthWidth=(int)(Screen.width*0.166f);
		btnHealthHeight=(int)(Screen.width*0.0315f);
		btnHealthX=(int)(Screen.width*0.005f);
		btnHealthY=(int)(Screen.width*0.025f);


		// MAX_HEALTH must be set before currentHealth copies it below.
		MAX_HEALTH = 1000;
		
		
		// Must run before the first OnGUI, which draws targetPointer and the clock textures.
		loadResources();
		
		
		currentHealth = MAX_HEALTH;
		
		
		isSnipper = false;
		
		
		// For example, a 1280-pixel width gives a font size of 29 (29.44 truncated).
		guiSkin.customStyles[0].fontSize = (int)(Screen.width*0.023f);
	}
	
	
	/// <summary>
	/// Invoked 0.05 s after each running frame, so the fire button comes back shortly after
	/// timeScale returns to 1.
	/// </summary>
	public void FireButtonAdjust(){
		fireButton.SetActive(true);
	}
	
	// Update is called once per frame
	public void Update () {
	
		// A timeScale of 0 means a dialog, the intro or a panel is up, so the fire button goes and
		// the pointer is hidden.
		if (Time.timeScale == 0)
		{
			fireButton.SetActive(false);
				iscrossbars=true;
				// While paused, the banner is hidden only if all five intro overlays are still
				// enabled outside practice; in every other paused case it is shown.
				if (oneText.enabled && twoText.enabled && threeText.enabled && fourText.enabled && fiveText.enabled && !MainMenu.Practice) AdsManager.SharedObject().HideBanner(); else AdsManager.SharedObject().ShowBanner();
				
			
		}
		else if (Time.timeScale == 1)
		{
			
			// Queued on every running frame. Because Invoke uses scaled time, it does not fire
			// while timeScale is 0.
			Invoke("FireButtonAdjust",0.05f);
				
			
			
			iscrossbars=false;
			AdsManager.SharedObject().HideBanner();
	
		}
		
		
		// The order of these tests matters, because the first match wins. Each Lerp uses
		// Time.deltaTime, so the zoom freezes while timeScale is 0. A larger factor reaches the
		// target sooner: 4 per second closes about 6% of the gap each frame at 60 fps. The view
		// stays as it is once the ragdoll has replaced the archer.
		if(GameObject.Find ("ArcherPlayer") != null)
		if(GameObject.Find ("ArcherPlayer").animation.IsPlaying("shoot")&&isSnipper==false&&FireButton.SS4Cam ==-1) Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,65,Time.deltaTime*1);
		else if(GameObject.Find ("ArcherPlayer").animation.IsPlaying("die2")) Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,100,Time.deltaTime*4);
		else if(GameObject.Find ("ArcherPlayer").animation.IsPlaying("shoot")&&isSnipper) Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,20,Time.deltaTime*4);
		else if(GameObject.Find ("ArcherPlayer").animation.IsPlaying("shoot")&&isSnipper==false&&FireButton.SS4Cam !=-1) Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,35,Time.deltaTime*3);
		else Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,65,Time.deltaTime*2);
	
		
		
		
		// Escape is ignored while a fail or complete dialog, barter or the sensitivity panel is
		// up.
		if(!levelFailed && !missionComplete && !Barter.isBarter && !isCtrl)
		if (Input.GetKeyUp(KeyCode.Escape)){
			// In scene 1, Escape leaves for the menu scene and turns practice off instead of
			// pausing.
			if (Application.loadedLevel ==1){
				Application.LoadLevel(0);
				MainMenu.Practice = false;}
			else if(!oneText.enabled || !twoText.enabled || !threeText.enabled || !fourText.enabled || !fiveText.enabled)
				{
					// Escape toggles the pause. It clears isPauseAds before OnGUI sees isPause, so
					// a pause made with Escape does not request the pause interstitial, unlike the
					// Pause button.
					isPause = !isPause;
					if(isPause){
						Time.timeScale = 0;
						touchpad.SetActive(false);
						fireButton.SetActive(false);
						isPauseAds=false;
		
					}else{
						AudioListener.volume = 1;
						Time.timeScale = 1;
						touchpad.SetActive(true);
						fireButton.SetActive(true);
						isPauseAds=true;
					}
				}
		}
		
		
		
		
		// At 0 or below the level fails one second later, except in scene 1, where health refills
		// to 12.
		if(FireButton.Playerhealth<=0){
			
			if(Application.loadedLevel!=1)
				Invoke("levelfailfunc",1);
			else
				FireButton.Playerhealth = 12;
		}
		
		// blinking and blinkingg then call each other every 0.5 s until Playerhealth rises above
		// 2.
		if(FireButton.Playerhealth==2 && blinkcontrol){
			blinking();
			blinkcontrol=false;
		}
		
		
		// The ragdoll replaces the player, once, only when enableHorse is set. The death dialog
		// follows 2 seconds later.
		if(playerDeath && FireButton.enableHorse && !playerRagdoll.activeSelf){
			GameObject.Find("ArcherPlayer").SetActive(false);
			playerRagdoll.SetActive(true);
			Invoke("DeathDialogueBox",2);
		}
	
	}
	

	/// <summary>
	/// Invoked one second after Playerhealth reaches 0. OnGUI's levelFailed branch then mutes
	/// audio, stops time and shows the game-over dialog.
	/// </summary>
	public void levelfailfunc(){
		levelFailed=true;
	}
	
	
	/// <summary>
	/// Invoked 2 s after the ragdoll swap. onDeath hides the HUD, the joystick and the round
	/// texture in OnGUI.
	/// </summary>
	public void DeathDialogueBox(){
		onDeath=true;
	}


	/// <summary>
	/// Loads the pointer, pause-menu and clock textures by name from a Resources folder. An asset
	/// that is not found leaves its field null, and texBG is replaced even if it was set in the
	/// inspector.
	/// </summary>
	public void loadResources(){
	
		targetPointer=(Texture)Resources.Load("targetPointer",typeof(Texture));
		
		texResume = (Texture)Resources.Load("texResume",typeof(Texture));
		texRestart = (Texture)Resources.Load("texRestart",typeof(Texture));
		texMenu = (Texture)Resources.Load("texMenu",typeof(Texture));
		
		texBG = (Texture)Resources.Load("texBG",typeof(Texture));
		
		clockBG = (Texture)Resources.Load("clockBG",typeof(Texture));
		clockFG = (Texture)Resources.Load("clockFG",typeof(Texture));
		
	}
	
	
	
	
	/// <summary>
	/// With a touch held, the first rectangle in this order that contains the point switches to
	/// Hover, and the point is then moved to a fixed position, so the later rectangles test that
	/// point instead. With no touch, every rectangle returns to Normal. A rectangle that misses
	/// while a touch is held keeps its previous value.
	/// </summary>
	public void HoverControl(){
		
		// Input.mousePosition counts y up from the bottom, while GUI rectangles count from the
		// top, so y is flipped. For example, on a 720-pixel-high screen a y of 700 becomes 20.
		Vector2 touch = new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y);
		
		if(rectBarter.Contains(touch) && Input.touchCount>0)
		{
			rectBarter = rectBarterHover;
			touch = new Vector2(370,290);
			
		}
		else if(Input.touchCount<=0)
		rectBarter = rectBarterNormal;
		
		if(rectDone.Contains(touch) && Input.touchCount>0)
		{
			rectDone = rectDoneHover;
			touch = new Vector2(370,290);
		}
		else if(Input.touchCount<=0)
		rectDone = rectDoneNormal;
		
		
		if(rectPause.Contains(touch) && Input.touchCount>0)
		{
			rectPause = rectPauseHover;
			touch = new Vector2(370,290);
		}
		else if(Input.touchCount<=0)
		rectPause = rectPauseNormal;
		
		if(rectSens.Contains(touch) && Input.touchCount>0)
		{
			rectSens = rectSensHover;
			touch = new Vector2(370,290);
		}
		else if(Input.touchCount<=0)
		rectSens = rectSensNormal;
		
		if(rectFire.Contains(touch) && Input.touchCount>0){
			rectFire = rectFireHover;
			touch = new Vector2(370,290);
		}
		else if(Input.touchCount<=0) rectFire = rectFireNormal;
		

		if(rectSniper.Contains(touch) && Input.touchCount>0)
		{
			rectSniper = rectSniperHover;
			touch = new Vector2(370,290);
		}
		else if(Input.touchCount<=0) rectSniper = rectSniperNormal;
		
		if(rectRestart.Contains(touch) && Input.touchCount>0)
		{
			rectRestart = rectRestartHover;
			touch = new Vector2(370,290);
		}
		else if(Input.touchCount<=0) rectRestart = rectRestartNormal;
		
		if(rectMenu.Contains(touch) && Input.touchCount>0)
		{
			rectMenu = rectMenuHover;
			touch = new Vector2(370,290);
		}
		else if(Input.touchCount<=0) rectMenu = rectMenuNormal;
		
		if(rectResume.Contains(touch) && Input.touchCount>0)
		{
			rectResume = rectResumeHover;
			touch = new Vector2(370,290);
		}
		else if(Input.touchCount<=0) rectResume = rectResumeNormal;
		
		
	}
	
	
	/// <summary>
	/// Unity calls this once or more per frame, once per GUI event, so counters and timers stepped
	/// here advance per call. GUI.Button reports a click on a single event, so each button's action
	/// runs once per click.
	/// </summary>
	public void OnGUI(){

		// A lower depth draws on top of GUI scripts that have a higher depth.
		GUI.depth = -1;
		// Must run before any button is drawn so that each current rectangle holds its Normal or
		// Hover variant.
		HoverControl();
		
		


		// The level-5 HUD: stag and rabbit counts, a barter button and the draining clock.
		if(MainMenu.count==5){
		
		
			// OnGUI can run several times per frame, once per GUI event. This drain is applied on
			// each call, so MAX_HEALTH falls by at least 2 per second whenever the archer is there
			// and not shooting.
			if(GameObject.Find("ArcherPlayer") != null)
			if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"))
			MAX_HEALTH -= 2*Time.deltaTime;
		
		
			// Shown only after the level-5 intro OK (isGraphic and isGUI), and while no pause,
			// barter or sensitivity panel is open.
			if(isGUI && !Barter.isBarter && !isPause && isGraphic && !isCtrl){
			
				GUI.Label(new Rect(Screen.width*0.34f,Screen.height*0.075f, Screen.width*0.1f, Screen.width*0.1f), " "+FireButton.noOfStags, guiSkin.customStyles[0]);
				GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.075f, Screen.width*0.1f, Screen.width*0.1f), " "+FireButton.noOfRabbits, guiSkin.customStyles[0]);


				GUI.DrawTexture(new Rect(Screen.width*0.30f, Screen.height*0.035f, Screen.width*0.05f,Screen.width*0.05f),TexStag);
				GUI.DrawTexture(new Rect(Screen.width*0.40f, Screen.height*0.035f, Screen.width*0.06f,Screen.width*0.06f),TexRabbits);			

			
					// Freezes time and sets Barter.isBarter, which hides this HUD and the main HUD
					// and blocks Escape.
					if(GUI.Button(rectBarter, "",guiSkin.customStyles[7]))
					{
						Barter.isBarter = true;
						
						Time.timeScale =0 ;
						
					}
			}
		
		}
		
		
		
	
		// Time is already frozen by the sens button while this panel shows.
		if(isCtrl){
			GUI.DrawTexture(new Rect(Screen.width*0.2f, Screen.height*0, Screen.width*0.6f,Screen.height*0.8f),texCtrl);
			GUI.DrawTexture(new Rect(Screen.width*0.3f, Screen.height*0.4f, Screen.width*0.4f,Screen.width*0.035f),controlText);
			
			GUI.DrawTexture(new Rect(Screen.width*0.72f, Screen.height*0.512f, Screen.width*0.04f,Screen.width*0.04f),plusText);
			GUI.DrawTexture(new Rect(Screen.width*0.22f, Screen.height*0.54f, Screen.width*0.04f,Screen.width*0.01f),minusText);
			
			// The slider clamps PlayerRelativeControl.hSliderValue to the range 50 to 250.
			PlayerRelativeControl.hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width*0.28f, Screen.height*0.535f, Screen.width*0.45f,Screen.width*0.04f), PlayerRelativeControl.hSliderValue, 50f, 250f,mySkin.horizontalSlider,mySkin.horizontalSliderThumb);
			
			if(GUI.Button(rectDone, "", mySkin.customStyles[10]))
			{
				Time.timeScale=1;
				isCtrl = false;
			}
			
		
		}
		// The same seven conditions gate the second HUD block below. If any fails, the joystick
		// and round texture are deactivated on each call.
		if(!onDeath && !missionComplete && !isPause && !levelFailed && isGUI && !Barter.isBarter && !isCtrl){
			joystick.SetActive(true);
			roundTex.SetActive(true);
			// At 2 and 1 the image is left out while blink is true, which gives the flashing bar.
			if(FireButton.Playerhealth==12)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),twelve);
			else if(FireButton.Playerhealth==11)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),eleven);
			else if(FireButton.Playerhealth==10)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),ten);
			else if(FireButton.Playerhealth==9)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),nine);
			else if(FireButton.Playerhealth==8)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),eight);
			else if(FireButton.Playerhealth==7)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),seven);
			else if(FireButton.Playerhealth==6)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),six);
			else if(FireButton.Playerhealth==5)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f,Screen.width*0.1f,Screen.height*0.3f),five);
			else if(FireButton.Playerhealth==4)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),four);
			else if(FireButton.Playerhealth==3)
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),three);
			else if(FireButton.Playerhealth==2)
			{
				if(!blink)GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),two);
			}
			else if(FireButton.Playerhealth==1)
			{
				if(!blink)GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),one);
			}
			else
				GUI.DrawTexture(new Rect(Screen.width*0.9f, Screen.height*0.015f, Screen.width*0.1f,Screen.height*0.3f),blankbar);
		
			
		}else{
			joystick.SetActive(false);
			roundTex.SetActive(false);
		}
		
		
		// No pointer is drawn after death. With enableHorse it is drawn even while paused, and 5%
		// of the height higher.
		if(!playerDeath)
			if(!FireButton.enableHorse){
		
				if(!iscrossbars)
				GUI.DrawTexture(new Rect((Screen.width*0.44f), Screen.height*0.45f, Screen.width*0.055f, (Screen.height*0.09f)),targetPointer);
			
			}else{
				GUI.DrawTexture(new Rect((Screen.width*0.44f), Screen.height*0.4f, Screen.width*0.055f, (Screen.height*0.09f)),targetPointer);
			}
			
		
		if(!onDeath && !missionComplete && !isPause && !levelFailed && isGUI && !Barter.isBarter && !isCtrl){
		
			
			
			// Level 4 shows a seagull counter out of 10.
			if(MainMenu.count==4){
				GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.045f, Screen.width*0.1f, Screen.width*0.1f), " "+FireButton.noOfDeathSG+"/10", guiSkin.customStyles[0]);
				
				GUI.DrawTexture(new Rect(Screen.width*0.11f, Screen.height*0, Screen.width*0.08f,Screen.width*0.08f),SeagullTex);
			}
		
			// This is only a picture; no click is handled for it here.
			GUI.DrawTexture(rectFire,FireTextureHover);
		
			if(MainMenu.count==5 && isGraphic){
				float tempCurrentHealth;
				// At exactly 999 the bar uses currentHealth out of 100; otherwise currentHealth
				// follows MAX_HEALTH out of 1000. For example, at 1280 wide with MAX_HEALTH 500:
				// 0.5*212/1.23 is about 86.2, drawn at *0.95 as about 81.9 pixels.
				if(MAX_HEALTH == 999 ){
				
					tempCurrentHealth =  (currentHealth/100)*btnHealthWidth/1.23f;//300 however much you want especially considering reload time highest maximum
					
				}else{
				
					currentHealth = MAX_HEALTH;
					tempCurrentHealth =  (currentHealth/1000)*btnHealthWidth/1.23f;//300 however much you want especially considering reload time highest maximum
				}
			
				GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight),clockBG);
				GUI.DrawTexture(new Rect(Screen.width*0.0275f,btnHealthY+btnHealthY*0.8f, tempCurrentHealth*0.95f, btnHealthHeight-(btnHealthHeight*1.33f)),clockFG);
			
			}
				
			// Flips the zoom mode chosen in Update for the next shot.
			if(GUI.Button(rectSniper, texSnipper, guiSkin.customStyles[0])&& Time.time>timeReload){
				
				isSnipper =! isSnipper;
					
			}

			// The sens and pause buttons disappear once the level-5 clock reaches 0.
			if(MAX_HEALTH > 0){
		
			// The click sound plays only when the saved MusicOn string equals "True"; the same
			// rule holds for every button below.
			if(GUI.Button(rectSens, "",mySkin.customStyles[13])){
				if(PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(buttonClick,2);
						
				isCtrl=true;
				Time.timeScale=0;
			}
		
			 
			
			// Leaves isPauseAds as it is, so the pause branch below can request one interstitial.
			if(GUI.Button(rectPause, texPause, guiSkin.customStyles[0]))
	        {
				if(PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(buttonClick,2);
				
				isPause = true;
				Time.timeScale = 0;
		    }
		    }
			
			
	         
		}
	       
	       
    	// Redrawn on every GUI call while paused. Audio is muted until Resume, Restart or Menu
    	// sets the volume back.
    	if(MAX_HEALTH > 0 && isPause)
		{
			AudioListener.volume = 0;
			
			// Requested once per pause, then blocked until Resume or Restart sets the flag again.
			if(isPauseAds)
			{AdsManager.SharedObject().ShowChartboostInterstitial();
				isPauseAds=false;
			}
			
			touchpad.SetActive(false);
			fireButton.SetActive(false);
				// Width by width covers the whole screen in landscape, where the width exceeds the
				// height.
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.width ),texBG);
				
				GUI.DrawTexture(new Rect(Screen.width*0.33f, Screen.height*0, Screen.width*0.35f, Screen.height*0.5f),pausetex);
			
				// Restores everything the pause changed: audio, the flag, the ad flag, the touch
				// controls and timeScale.
				if(GUI.Button(rectResume, "", guiSkin.customStyles[3]))
				{
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(buttonClick,2);
					
					AudioListener.volume = 1;
					isPause = false;
					
					
					isPauseAds=true;
		
					touchpad.SetActive(true);
					fireButton.SetActive(true);
					Time.timeScale = 1;
				}
				// In scene 1 outside practice, Restart switches into practice in place, setting
				// Practice and clearing isPause and isGUI instead of reloading.
				if (!MainMenu.Practice && Application.loadedLevel == 1){
					if(GUI.Button(rectRestart, "",guiSkin.customStyles[4]))
					{
						if(PlayerPrefs.GetString("MusicOn")=="True")
							audio.PlayOneShot(buttonClick,2);
						
						AudioListener.volume = 1;
						MainMenu.Practice = true;
						isPause = false;
						isGUI=false;
						
					}
								
				}else if(GUI.Button(rectRestart, "",guiSkin.customStyles[4]))
				{
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(buttonClick,2);
					
					// timeScale is set to 1 before the reload because it survives the scene load.
					Time.timeScale = 1;
					isPauseAds=true;
					Application.LoadLevel(Application.loadedLevel);
					
				}
				
				// Returns to scene 0 with the level list open.
				if(GUI.Button(rectMenu, "",guiSkin.customStyles[2]))
				{
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(buttonClick,2);
					
					Time.timeScale = 1;
					isPauseAds=true;
					Application.LoadLevel(0);
					MainMenu.Practice = false;
					MainMenu.Levels = true;
					
				}

	}

		
			// Redrawn on every GUI call while set; time is frozen and audio is muted each time.
			if(missionComplete){
			
				// Only the first call requests the interstitial.
				if(levelComplete){
				
					AdsManager.SharedObject().ShowAdmobInterstitial();
					levelComplete=false;
				}
			
			
			
                AudioListener.volume = 0;
		
				adjust = 1;
				Time.timeScale = 0;
				
				
				// This compares against the saved bestScore, loaded in Start, and writes it to
				// PlayerPrefs when beaten.
				if (score > bestScore)
				{
					bestScore = score;
					PlayerPrefs.SetInt("bestScore",bestScore);
					PlayerPrefs.Save();
				}
				
				
				
				touchpad.SetActive(false);
				fireButton.SetActive(false);
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.width ),texBG);
				
 				
				// Below level 5, the mission-complete image shows with a Menu button; level 5
				// shows missionComLast, and its button at the Resume position goes back to the
				// menu.
				if(MainMenu.count<5){
					GUI.DrawTexture(new Rect(Screen.width*0.33f, Screen.height*0, Screen.width*0.35f, Screen.height*0.5f),missionCom);
					if (GUI.Button(rectMenu,"", guiSkin.customStyles[2]))
					{
						if(PlayerPrefs.GetString("MusicOn")=="True")
							audio.PlayOneShot(buttonClick,2);
						
						Time.timeScale = 1;
						Application.LoadLevel(0);
						MainMenu.Levels = true;
					}
				}else{ 
					GUI.DrawTexture(new Rect(Screen.width*0.33f, Screen.height*0, Screen.width*0.35f, Screen.height*0.5f),missionComLast);
					if (GUI.Button(rectResume,"", guiSkin.customStyles[2]))
					{
						if(PlayerPrefs.GetString("MusicOn")=="True")
							audio.PlayOneShot(buttonClick,2);
						
						Time.timeScale = 1;
						Application.LoadLevel(0);
						MainMenu.Levels = true;
					}
					
				}
				
				 
				
				// Next button, offered below level 5 only. It increments MainMenu.count, saves the
				// unlock key for that level and loads scene count+1. For example, finishing level
				// 2 makes count 3, saves LEVEL3 as "true" and loads scene 4.
				if(MainMenu.count<5 && GUI.Button(rectResume, "", guiSkin.customStyles[5]))
				{
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(buttonClick,2);
						
					touchpad.SetActive(true);
				    fireButton.SetActive(true);
				    Time.timeScale = 1;
				    missionComplete = false;
				    MainMenu.count++;
					if(MainMenu.count==2){
						PlayerPrefs.SetString("LEVEL2","true");
						PlayerPrefs.Save();
						
						Application.LoadLevel(3);
					}else if(MainMenu.count==3){
						PlayerPrefs.SetString("LEVEL3","true");
						PlayerPrefs.Save();
						
						Application.LoadLevel(4);
					}
					else if(MainMenu.count==4){
						
						PlayerPrefs.SetString("LEVEL4","true");
						PlayerPrefs.Save();
						
						Application.LoadLevel(5);
					}
					else if(MainMenu.count==5){
						
						PlayerPrefs.SetString("LEVEL5","true");
						PlayerPrefs.Save();
						
						Application.LoadLevel(6);
					}
					else if(MainMenu.count==6){
						PlayerPrefs.SetString("LEVEL6","true");
						PlayerPrefs.Save();
						
					}
				}
				
				 
				
				// Replays the current level by reloading its scene.
				if(GUI.Button(rectRestart, "", guiSkin.customStyles[1]))
				{
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(buttonClick,2);
						
					Application.LoadLevel(Application.loadedLevel);
				    Time.timeScale = 1;
				    
				}
				
			}
			
			
		
		
		
		
		// Bands of the level-5 clock. From 225 down to 100 a gray overlay is enabled at alpha 0.2,
		// and from below 100 down to 50 it deepens to 0.4. From below 50 to above 0 nothing
		// changes, and at 0 or below the archer dies.
		if(MAX_HEALTH<=225 && MAX_HEALTH>=100)
		{
			Color tempColor = texBGGray.color ;
			tempColor.a =0.2f;
			texBGGray.color = tempColor;
			texBGGray.enabled = true;
			
		}
		else if(MAX_HEALTH<100 && MAX_HEALTH>=50)
		{
			Color tempColor = texBGGray.color ;
			tempColor.a =0.4f;
			texBGGray.color = tempColor;
		}
		else if(MAX_HEALTH<=0)
		{
			// Runs on every GUI call while the clock is at 0 or below: it plays the die animation,
			// turns off player control and fails the level.
			GameObject.Find("ArcherPlayer").animation.CrossFade("die2", 0.2f ,PlayMode.StopAll);
			((PlayerRelativeControl)GameObject.Find("Player").GetComponent(typeof(PlayerRelativeControl))).enabled =false;
			levelFailed = true;
		}
		
		if(levelFailed)
		{
			
			// The game-over interstitial is requested once.
			if(isDeathAds)
			{
				
				AdsManager.SharedObject().ShowHeyzapInterstitial();
				isDeathAds=false;
			}
			
			AudioListener.volume=0;
			// In level 5, while the die animation plays, time runs at 0.2 so the death is shown
			// slowed; otherwise time stops.
			if(MainMenu.count==5 && GameObject.Find("ArcherPlayer").animation.IsPlaying("die2"))
				Time.timeScale = 0.2f;
			else 
				Time.timeScale = 0;	
		
		 	if (score > bestScore)
		    {
			    bestScore = score;
			    PlayerPrefs.SetInt("bestScore",bestScore);
			    PlayerPrefs.Save();
		    }
	            touchpad.SetActive(false);
	            fireButton.SetActive(false);
		
		
		
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.width ),texBG);
			
			
			
			
			// waterSplash.isWaterDialog selects the time-over image in place of the game-over
			// image.
			if(!waterSplash.isWaterDialog)
			GUI.DrawTexture(new Rect(Screen.width*0.33f, Screen.height*0, Screen.width*0.35f, Screen.height*0.5f),gameOver);
			else
			GUI.DrawTexture(new Rect(Screen.width*0.33f, Screen.height*0, Screen.width*0.35f, Screen.height*0.5f),TimeOver);
			
			
			// Retry reloads the current scene at normal speed.
			if (GUI.Button(rectRestart,"", guiSkin.customStyles[6]))
			{
				if(PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(buttonClick,2);
					
				levelFailed=false;
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			
			// Goes back to the menu with the level list open.
			if (GUI.Button(rectResume, "",guiSkin.customStyles[2]))
			{
				if(PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(buttonClick,2);
					
				Time.timeScale = 1;
				levelFailed=false;
				Application.LoadLevel(0);
				MainMenu.Levels=true;
			
			}
			if(isDeathAds)
				isDeathAds=false;
		}
			
		
					
		// Only the current level's overlay fades in. Once isbutton is set, its OK button disables
		// the overlay, resumes time, enables the HUD and clears iscrossbars.
		if (MainMenu.count == 1){
			if(intForTex<0.5f){
				intForTex +=0.005f;
			
				Color textColor = oneText.color;
				textColor.a= intForTex;
				oneText.color = textColor;
			}
			
			if(isbutton){
				if(GUI.Button(new Rect(Screen.width*0.78f,Screen.height*0.73f,Screen.width*0.1f,Screen.width*0.1f),"",guiSkin.customStyles[10])){
					
					oneText.enabled = false;
					Time.timeScale=1;
					isbutton=false;
					isGUI=true;
					iscrossbars=false;
				}
			}
		}else if(MainMenu.count ==2){
			if(intForTex<0.5f){
				intForTex +=0.005f;
		
				Color textColor = twoText.color;
				textColor.a=intForTex;
				twoText.color = textColor;
			}
		
				if(isbutton){
			if(GUI.Button(new Rect(Screen.width*0.78f,Screen.height*0.73f,Screen.width*0.1f,Screen.width*0.1f),"",guiSkin.customStyles[10])){
					
					twoText.enabled = false;
					Time.timeScale=1;
					isbutton=false;
					isGUI=true;
					iscrossbars=false;
				}
			}
		}else if(MainMenu.count==3){
			
			// From level 3 on, the fade stops at 0.4 instead of 0.5.
			if(intForTex<0.4f){
				intForTex +=0.005f;
			
			
				Color textColor = threeText.color;
				textColor.a=intForTex;
				threeText.color = textColor;
			}
			if(isbutton){
				if(GUI.Button(new Rect(Screen.width*0.78f,Screen.height*0.73f,Screen.width*0.1f,Screen.width*0.1f),"",guiSkin.customStyles[10])){
		
					threeText.enabled = false;
					Time.timeScale=1;
					isbutton=false;
					isGUI=true;
					iscrossbars=false;
				}
			}
		}
		
				else if(MainMenu.count==4){
			
			if(intForTex<0.4f){
				intForTex +=0.005f;
			
			
				Color textColor = fourText.color;
				textColor.a=intForTex;
				fourText.color = textColor;
			}
			if(isbutton){
				if(GUI.Button(new Rect(Screen.width*0.78f,Screen.height*0.73f,Screen.width*0.1f,Screen.width*0.1f),"",guiSkin.customStyles[10])){
				
					fourText.enabled = false;
					Time.timeScale=1;
					isbutton=false;
					isGUI=true;
					iscrossbars=false;
				}
			}
		}
		
		else if(MainMenu.count==5){
			
			if(intForTex<0.4f){
				intForTex +=0.005f;
			
			
				Color textColor = fiveText.color;
				textColor.a=intForTex;
				fiveText.color = textColor;
			}
			if(isbutton){
				if(GUI.Button(new Rect(Screen.width*0.78f,Screen.height*0.73f,Screen.width*0.1f,Screen.width*0.1f),"",guiSkin.customStyles[10])){
				
					fiveText.enabled = false;
					Time.timeScale=1;
					isbutton=false;
					isGUI=true;
					iscrossbars=false;
					// Level 5's OK button also sets isGraphic, and that turns on the clock and
					// counter HUD above.
					isGraphic=true;
				}
			}
		}
			
	}
	
	
	
	/// <summary>
	/// Invoked 3 s after Start outside practice. It freezes time so the intro overlay is read with
	/// play paused and the OK button shown.
	/// </summary>
	public void okbuttonfunc(){
		isbutton = true;
		Time.timeScale=0;
	}
	
	
	
	
	
	/// <summary>
	/// Flips blink and schedules blinkingg 0.5 s later, which flips it back and schedules this
	/// again. The chain stops when Playerhealth rises above 2, leaving blink as it last was. Since
	/// Invoke uses scaled time, the chain pauses while timeScale is 0.
	/// </summary>
	public void blinking(){
		if(FireButton.Playerhealth>2)
		return;
		
		blink=!blink;
		
		Invoke("blinkingg",0.5f);
	}
	
	
	/// <summary>
	/// The second half of the blink chain. It has the same guard and flip, then hands back to
	/// blinking after 0.5 s.
	/// </summary>
	public void blinkingg(){
		
		if(FireButton.Playerhealth>2)
		return;
		
		blink=!blink;
		
		Invoke("blinking",0.5f);
	}
	
}
