/*
 * Runs the main menu as a set of immediate-mode GUI screens, each chosen by a state flag: a quit
 * dialog, a sensitivity panel, a level list and the base buttons. OnGUI draws only the first
 * screen whose flag is set, then returns. Start sizes every button rect from the screen size,
 * loads textures and normalizes the music and sound preferences. It then schedules the blinking
 * that reveals the base buttons. Update handles the Escape key and applies the "MusicOn"
 * preference to the audio source every frame, while static flags carry the chosen level and
 * practice mode into the next scene, which is loaded by build index.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class MainMenu:MonoBehaviour
{
	
	/// <summary>
	/// True while the level list is showing. OnGUI, Update's Escape handling and the Hunt button
	/// all read or set it, and because it is static it keeps its value across scene loads.
	/// </summary>
	[NonSerialized]
	public static bool Levels;
	/// <summary>
	/// Set only by the practice button, just before build index 1 is loaded. This class never
	/// clears it.
	/// </summary>
	[NonSerialized]
	public static bool Practice;
	[NonSerialized]
	public static bool isMenuAds = true;
	[NonSerialized]
	public static bool ishunt;
	[NonSerialized]
	public static bool otherbuttons;
	public bool isCtrl;
	public GameObject title;
	public Texture chain;
	public Texture myImage;
	public Texture myImage2;
	public Texture myImag3;
	public Texture myImag4;
	public Texture myImag5;
	public Texture myImag6;
	public Texture controlText;
	public Texture plusText;
	public Texture minusText;
	public GameObject envrnmtLM;
	public GUITexture treesImage;
	public GameObject staticCAM;
	public GameObject LS1CAM;
	public GameObject LS2CAM;
	public GameObject LS3CAM;
	public GameObject LS4CAM;
	public GameObject LS5CAM;
	public Texture Stick;
	public Texture MoreGames;
	public float vertical1;
	public float vertical2;
	public float vertical3;
	public float vertical4;
	public float vertical5;
	public float vertical6;
	public Vector2 mousePos;
	[NonSerialized]
	public static int count = 1;
	public float comfortZone = 70.0f;
	public float minSwipeDist = 14.0f;
	public float maxSwipeTime = 0.5f;
	private float startTime;
	private Vector2 startPos;
	private bool couldBeSwipe;
	public SwipeDirection lastSwipe = SwipeDirection.None;
	public float lastSwipeTime = 0;
	
	/// <summary>
	/// Private, so LoadMyResources is its only source.
	/// </summary>
	private Texture playBtn;
	public Texture huntbtn;
	public Texture Enterbtn;
	public Texture soundOn;
	public Texture soundOff;
	public Texture levelwindow;
	
	public Texture musicOnText;
	public Texture musicOffText;
	
	public Texture texShare;
	public Texture texApp;
	public Texture texSoundOn;
	public Texture texSoundOff;
	public Texture texTitle;
	public Texture texCtrl;
	public Texture texQuit;
	public Texture texTryMe;
	public Texture texDialogue;
	public Texture texCancel;
	public Texture texHelp;
	
	public Texture menu_bg;
	public Texture BG;
	
	public GUISkin mySkin;
	
	private bool isQuit;
	private bool istexTryMe = true;
	
	public bool isSetting;
	public bool isHelp;
	
	public AudioClip buttonClick;
	
	/// <summary>
	/// Each button has a live rect plus a Normal and a Hover size. Start fills the sizes,
	/// HoverControl copies one of them into the live rect, and OnGUI draws the live rect.
	/// </summary>
	public Rect rectHunt;
	public Rect rectHuntNormal;
	public Rect rectHuntHover;
	public Rect rectEnter;
	public Rect rectEnterNormal;
	public Rect rectEnterHover;
	public Rect rectSound;
	public Rect rectSoundNormal;
	public Rect rectSoundHover;
	public Rect rectCtrl;
	public Rect rectCtrlNormal;
	public Rect rectCtrlHover;
	public Rect rectMG;
	public Rect rectMGNormal;
	public Rect rectMGHover;
	public Rect rectBack;
	public Rect rectBackNormal;
	public Rect rectBackHover;
	public Rect rectDone;
	public Rect rectDoneNormal;
	public Rect rectDoneHover;
	public Rect rectYes;
	public Rect rectYesNormal;
	public Rect rectYesHover;
	public Rect rectNo;
	public Rect rectNoNormal;
	public Rect rectNoHover;
	public Rect rectPractice;
	public Rect rectPracticeNormal;
	public Rect rectPracticeHover;
	
	public virtual void Start ()
	{	
		isCtrl=false;
		// Positions are fractions of the screen, but heights use Screen.width so the buttons keep
		// their shape. At 1280x720 the Hunt button sits at (998.4, 565.2) and is 256 by 96 pixels;
		// its hover rect is 0.01 of the width wider on each side and sits slightly higher.
		rectHuntNormal	= new Rect ((Screen.width * .78f), (Screen.height * .785f), (Screen.width * .200f), (Screen.width * .075f));
		rectHuntHover	= new Rect ((Screen.width * .77f), (Screen.height * .775f), (Screen.width * .220f), (Screen.width * .080f));
		rectEnterNormal	= new Rect ((Screen.width * .705f), (Screen.height * .785f), (Screen.width * .200f), (Screen.width * .075f));
		rectEnterHover	= new Rect ((Screen.width * .695f), (Screen.height * .78f), (Screen.width * .220f), (Screen.width * .080f));
		rectSoundNormal	= new Rect ((Screen.width * .0365f), (Screen.height * .62f), (Screen.width * .175f), (Screen.width * .050f));
		rectSoundHover	= new Rect ((Screen.width * .026f), (Screen.height * .600f), (Screen.width * .200f), (Screen.width * .075f));
		rectMGNormal	= new Rect ((Screen.width * .0365f), (Screen.height * .76f), (Screen.width * .175f), (Screen.width * .050f));
		rectMGHover		= new Rect ((Screen.width * .026f), (Screen.height * .740f), (Screen.width * .200f), (Screen.width * .075f));
		rectCtrlNormal	= new Rect ((Screen.width * .0365f), (Screen.height * .48f), (Screen.width * .175f), (Screen.width * .050f));
		rectCtrlHover	= new Rect ((Screen.width * .026f), (Screen.height * .46f), (Screen.width * .200f), (Screen.width * .075f));
		rectDoneNormal	= new Rect ((Screen.width * .415f), (Screen.height * .670f), (Screen.width * .150f), (Screen.width * .050f));
		rectDoneHover	= new Rect ((Screen.width * .405f), (Screen.height * .65f), (Screen.width * .170f), (Screen.width * .075f));
		rectBackNormal	= new Rect ((Screen.width * .0365f), (Screen.height * .730f), (Screen.width * .175f), (Screen.width * .050f));
		rectBackHover	= new Rect ((Screen.width * .026f), (Screen.height * .710f), (Screen.width * .200f), (Screen.width * .075f));
		// The Yes and No buttons both sit at 0.48 of the height (0.2 plus 0.28), inside the dialog
		// that spans 0.2 to 0.8 of the screen.
		rectYesNormal	= new Rect ((Screen.width * .273f),	((Screen.height * .2f)+(Screen.height*.28f)), (Screen.width * .10f), (Screen.width * .095f));
		rectYesHover	= new Rect ((Screen.width * .261f),	((Screen.height * .19f)+(Screen.height*.28f)), (Screen.width * .125f), (Screen.width * .120f));
		rectNoNormal	= new Rect ((Screen.width * .62f),	((Screen.height * .2f)+(Screen.height*.28f)), (Screen.width * .10f), (Screen.width * .095f));
		rectNoHover		= new Rect ((Screen.width * .608f),	((Screen.height * .19f)+(Screen.height*.28f)), (Screen.width * .125f), (Screen.width * .120f));
		rectPracticeNormal	= new Rect ((Screen.width * .055f), (Screen.height * .113f), (Screen.width * .125f), (Screen.width * .100f));
		rectPracticeHover	= new Rect ((Screen.width * .051f), (Screen.height * .109f), (Screen.width * .133f), (Screen.width * .108f));
		// A fresh menu visit resets the level pick, the blink state and the time scale, because
		// these statics and Time.timeScale outlive the previous scene.
		count = 1;
		LoadMyResources();
		// The base buttons stay hidden for 4.2 s until hunttrue runs; from then on, hunttrue keeps
		// rescheduling itself through huntfalse.
		Invoke ("hunttrue", 4.2f);
		ishunt = false;
		otherbuttons = false;
		AudioListener.volume = 1;
		Time.timeScale = 1;
		if (isMenuAds)
			isMenuAds = false;

		
		// Any stored value other than "False", including a missing key, is rewritten as "True".
		// Later code therefore only has to compare against these two strings.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		}
		else {
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}
		
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
		}
		else {
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}
		print(PlayerPrefs.GetString ("MusicOn"));
		
	}
	/// <summary>
	/// Escape is ignored while the sensitivity panel is open, so that panel closes only through
	/// Done. Otherwise Escape first closes the settings, then leaves the level list (restoring the
	/// banner and the time scale the Hunt button stopped), and only on the base screen toggles the
	/// quit dialog.
	/// </summary>
	public virtual void Update ()
	{
		
		if ((Input.GetKeyDown (KeyCode.Escape)) && (!isCtrl)) {

			if (isSetting) {
				isSetting = false;
			} 
			else {
				if (!Levels) {
					isQuit = !isQuit;
				} 
				else {
					Levels = false;
					AdsManager.SharedObject().ShowBanner();
					Time.timeScale = 1;
				}
			}

		}
		
		// Checked every frame, so the music button in OnGUI only has to change the stored string;
		// the audio source follows on the next frame.
		if (PlayerPrefs.GetString ("MusicOn") == "True")
			audio.enabled = true;
		if (PlayerPrefs.GetString ("MusicOn") == "False")
			audio.enabled = false;
		
	}
	/// <summary>
	/// While a touch is down, a button whose live rect contains the pointer switches to its hover
	/// rect. With no touch, every button returns to its normal rect; a touch outside a button
	/// leaves that button's rect as it is. Input.mousePosition measures y upward, so it is flipped
	/// to GUI coordinates.
	/// </summary>
	public virtual void HoverControl ()
	{
		mousePos = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		
		if ((rectHunt.Contains (mousePos)) && (Input.touchCount > 0))
			rectHunt = rectHuntHover;
		else if (Input.touchCount <= 0)
			rectHunt = rectHuntNormal;
		
		if ((rectEnter.Contains (mousePos)) && (Input.touchCount > 0))
			rectEnter = rectEnterHover;
		else if (Input.touchCount <= 0)
			rectEnter = rectEnterNormal;
		
		if ((rectSound.Contains (mousePos)) && (Input.touchCount > 0))
			rectSound = rectSoundHover;
		else if (Input.touchCount <= 0)
			rectSound = rectSoundNormal;
		
		if ((rectMG.Contains (mousePos)) && (Input.touchCount > 0)) {
			rectMG = rectMGHover;
			// After a hit on this button, Ctrl, Yes or Done, the pointer is moved to a fixed
			// point, so the checks later in this call test that point rather than the touch.
			mousePos = new Vector2 (370f, 290f);
		} 
		else if (Input.touchCount <= 0)
			rectMG = rectMGNormal;

		if ((rectCtrl.Contains (mousePos)) && (Input.touchCount > 0)) {
			rectCtrl = rectCtrlHover;
			mousePos = new Vector2 (370f, 290f);
		} 
		else if (Input.touchCount <= 0)
			rectCtrl = rectCtrlNormal;

		if ((rectYes.Contains (mousePos)) && (Input.touchCount > 0)) {
			rectYes = rectYesHover;
			mousePos = new Vector2 (370f, 290f);
		} 
		else if (Input.touchCount <= 0)
			rectYes = rectYesNormal;

		if ((rectDone.Contains (mousePos)) && (Input.touchCount > 0)) {
			rectDone = rectDoneHover;
			mousePos = new Vector2 (370f, 290f);
		} 
		else if (Input.touchCount <= 0)
			rectDone = rectDoneNormal;

		if ((rectNo.Contains (mousePos)) && (Input.touchCount > 0))
			rectNo = rectNoHover;
		else if (Input.touchCount <= 0)
			rectNo = rectNoNormal;
		
		if ((rectPractice.Contains (mousePos)) && (Input.touchCount > 0))
			rectPractice = rectPracticeHover;
		else if (Input.touchCount <= 0)
			rectPractice = rectPracticeNormal;
		
	}
	/// <summary>
	/// Draws one screen per call in this order: quit dialog, sensitivity panel, level list, base
	/// buttons. Each earlier screen returns, so the screens below it are neither drawn nor
	/// clickable underneath it.
	/// </summary>
	public virtual void OnGUI ()
	{
		HoverControl();
		
		if (isQuit) {
			// The quit dialog: Yes quits, No closes it.
			GUI.DrawTexture (new Rect (Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), texDialogue);
			if (GUI.Button (rectYes, texQuit, mySkin.customStyles [0])) {
				ButtonSound ();
				Application.Quit ();
			}
			if (GUI.Button (rectNo, texCancel, mySkin.customStyles [0])) {
				ButtonSound ();
				isQuit = false;
			}
			return;
		}
		
		if (isCtrl) {
			// The sensitivity slider, as in GameController's settings: 50 to 250, closed by Done.
			GUI.DrawTexture (new Rect (Screen.width * 0.2f, Screen.height * 0, Screen.width * 0.6f, Screen.height * 0.8f), texCtrl);
			GUI.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.width * 0.035f), controlText);
			GUI.DrawTexture (new Rect (Screen.width * 0.72f, Screen.height * 0.512f, Screen.width * 0.04f, Screen.width * 0.04f), plusText);
			GUI.DrawTexture (new Rect (Screen.width * 0.22f, Screen.height * 0.54f, Screen.width * 0.04f, Screen.width * 0.01f), minusText);
			// The slider writes straight into the static PlayerRelativeControl.hSliderValue; no
			// PlayerPrefs write happens here.
			PlayerRelativeControl.hSliderValue = GUI.HorizontalSlider (new Rect (Screen.width * 0.28f, Screen.height * 0.535f, Screen.width * 0.45f, Screen.width * 0.04f), PlayerRelativeControl.hSliderValue, 50f, 250f, mySkin.horizontalSlider, mySkin.horizontalSliderThumb);
			if (GUI.Button (rectDone, "", mySkin.customStyles [10])) {
				ButtonSound ();
				isCtrl = false;
			}
			return;
		}
		
		if (Levels) {
			// The level list: level n is open when n is 1 or LEVELn is "true"; a chain covers a
			// locked one. Enter plays the chosen level, scene count + 1.
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), levelwindow);
			Texture[] images = { myImage, myImage2, myImag3, myImag4, myImag5 };
			GameObject[] cams = { LS1CAM, LS2CAM, LS3CAM, LS4CAM, LS5CAM };
			for (int n = 1; n <= 5; n++) {
				// Five squares, each 0.16 of the width and spaced 0.18 apart. Level 1 starts at
				// 0.05 and level 5 at 0.77, ending at 0.93.
				Rect rectLevel = new Rect (Screen.width * (0.05f + 0.18f * (n - 1)), Screen.height * 0.3f, Screen.width * 0.16f, Screen.width * 0.16f);
				bool open = n == 1 || PlayerPrefs.GetString ("LEVEL" + n) == "true";
				// The button is drawn and takes the click even when its level is locked. Only an
				// open level updates count and shows its preview camera, enabling exactly one of
				// the five cameras.
				if (GUI.Button (rectLevel, images [n - 1], mySkin.customStyles [0]) && open) {
					ButtonSound ();
					count = n;
					for (int i = 0; i < 5; i++)
						cams [i].SetActive (i == n - 1);
				}
				// Drawn after the button so the chain lies on top of a locked level's image.
				if (!open)
					GUI.DrawTexture (rectLevel, chain);
			}
			if (GUI.Button (rectEnter, Enterbtn, mySkin.customStyles [0])) {
				ButtonSound ();
				Time.timeScale = 1;
				// The coroutine runs up to its first yield before LoadLevel is called, so the
				// activity indicator is already started when the load begins.
				StartCoroutine (Load ());
				// count + 1 maps level n to build index n + 1; for example, level 3 loads scene 4.
				// Index 1 is what the practice button loads.
				Application.LoadLevel (count + 1);
			}
			// Uses the Normal rect directly, so the Back button never gets the hover size.
			if (GUI.Button (rectBackNormal, "", mySkin.customStyles [0])) {
				ButtonSound ();
				Levels = false;
				AdsManager.SharedObject ().ShowBanner ();
				Time.timeScale = 1;
			}
			return;
		}
		
		// The Hunt button blinks with ishunt from the first blink at 4.2 s and opens the level
		// list, hiding the banner and stopping time.
		if (otherbuttons) {
			if (GUI.Button (rectHunt, ishunt ? huntbtn : playBtn, mySkin.customStyles [0])) {
				ButtonSound ();
				Levels = true;
				AdsManager.SharedObject ().HideBanner ();
				Time.timeScale = 0;
			}
			// The label reflects the stored music flag. A click flips that string and saves it,
			// and Update then turns the audio source on or off to match.
			if (GUI.Button (rectSound, PlayerPrefs.GetString ("MusicOn") == "True" ? musicOnText : musicOffText, mySkin.customStyles [0])) {
				PlayerPrefs.SetString ("MusicOn", PlayerPrefs.GetString ("MusicOn") == "True" ? "False" : "True");
				PlayerPrefs.Save ();
				ButtonSound ();
			}
			if (GUI.Button (rectCtrl, Stick, mySkin.customStyles [0])) {
				ButtonSound ();
				isCtrl = true;
			}
			if (GUI.Button (rectPractice, texTryMe, mySkin.customStyles [0])) {
				ButtonSound ();
				Practice = true;
				Application.LoadLevel (1);
			}
		}
	}
	/// <summary>
	/// Clicks are silent when music is off, because this checks "MusicOn" rather than "SoundOn".
	/// The clip plays at a volume scale of 2.
	/// </summary>
	public virtual void ButtonSound ()
	{
		if (PlayerPrefs.GetString ("MusicOn") == "True")
			audio.PlayOneShot (buttonClick, 2);
	}
	/// <summary>
	/// Together with huntfalse this forms a 1 s loop, 0.5 s on and 0.5 s off, with each method
	/// scheduling the other through Invoke. The first call also reveals the base buttons for good.
	/// </summary>
	public virtual void hunttrue ()
	{
		otherbuttons = true;
		ishunt = true;
		Invoke ("huntfalse", 0.5f);
	}
	public virtual void huntfalse ()
	{
		ishunt = false;
		Invoke ("hunttrue", 0.5f);
		
	}
	/// <summary>
	/// Replaces any inspector values of these texture fields with assets loaded from a Resources
	/// folder. Resources.Load returns null for a name it cannot find, so that field would then be
	/// null.
	/// </summary>
	public virtual void LoadMyResources ()
	{
		playBtn = ( Texture)Resources.Load ("Play", typeof(Texture));
		musicOnText = (Texture)Resources.Load ("Music_On_Btn", typeof(Texture));
		musicOffText = (Texture)Resources.Load ("Music_Off_Btn", typeof(Texture));
		texShare = (Texture)Resources.Load ("Share_Btn", typeof(Texture));
		texApp = (Texture)Resources.Load ("more_apps_btn", typeof(Texture));
		texSoundOn = (Texture)Resources.Load ("Sound_On_Btn", typeof(Texture));
		texSoundOff = (Texture)Resources.Load ("Sound_Off_Btn", typeof(Texture));
		texTryMe = (Texture)Resources.Load ("texTryMe", typeof(Texture));
		texDialogue = (Texture)Resources.Load ("Dialogue", typeof(Texture));
		texCancel = (Texture)Resources.Load ("cancel", typeof(Texture));
		texHelp = (Texture)Resources.Load ("texHelp", typeof(Texture));
		
	}
	/// <summary>
	/// Starts the platform's large activity indicator, then yields once on a zero-second wait and
	/// ends.
	/// </summary>
	public virtual IEnumerator Load ()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (0f);
		
	}
	public virtual void Main ()
	{
	}
	public MainMenu ()
	{
	}
}
