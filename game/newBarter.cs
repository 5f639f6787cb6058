/*
 * Runs an immediate-mode barter screen where the player trades stags, rabbits, quivers, milk
 * bottles, water bottles and arrows with villagers. Start loads the player's counts from
 * PlayerPrefs and resets all session state. While the static isBarterwindow flag is set, OnGUI
 * draws both inventories and a set of toggle buttons that keeps at most one item selected, then
 * offers GIVE or TAKE for the side that item belongs to. Giving stags or rabbits builds float
 * credits, and TAKE spends them on the other goods under per-item price rules and one-way locks.
 * Every trade writes the changed player count, plus a hut key when a hut flag is set, then saves
 * PlayerPrefs.
 */
using UnityEngine;
public class newBarter : MonoBehaviour
{
    /// <summary>
    /// Labels use customStyles index 0, the six item buttons use 11 to 16 (stag, rabbit, quiver,
    /// milk, water, arrow), and Done uses 8, so the skin needs at least 17 custom styles.
    /// </summary>
    public GUISkin guiSkin;
    /// <summary>
    /// Built once in Start from SW and SH, unlike the GIVE and TAKE rects, which are rebuilt on
    /// every OnGUI pass.
    /// </summary>
    Rect rectDone;
    public Texture playerImg, BarterWindow, stagImg, RabbitImg, quiverImg, arrowImg, milkBottleImg, waterBottleImg;
    public GameController gameController;
    /// <summary>
    /// Nothing in this class sets these rects, so they do not scale with SW and SH. Each item has a
    /// Normal rect, drawn while it is unselected, and a Hover rect, drawn while it is selected.
    /// Names ending in 1 are the right-hand (villager) copies.
    /// </summary>
    public Rect rectStagImgNormal, rectStagImgHover, rectRabbitImgNormal, rectRabbitImgHover, rectQuiverImgNormal, rectQuiverImgHover, rectMilkBottleImgNormal, rectMilkBottleImgHover, rectWaterBottleImgNormal, rectWaterBottleImgHover, rectArrowImgNormal, rectArrowImgHover, rectStagImgNormal1, rectStagImgHover1, rectRabbitImgNormal1, rectRabbitImgHover1, rectQuiverImgNormal1, rectQuiverImgHover1, rectMilkBottleImgNormal1, rectMilkBottleImgHover1, rectWaterBottleImgNormal1, rectWaterBottleImgHover1,rectArrowImgNormal1,rectArrowImgHover1;
    /// <summary>
    /// Screen size is captured once in Start, so every rect scales from the resolution at that
    /// time. A later resolution change is not picked up.
    /// </summary>
    private float SW, SH;
    /// <summary>
    /// Gates all drawing in OnGUI. It is cleared in Start and by the Done button.
    /// </summary>
    public static bool isBarterwindow;
    public static bool isBarter;
    /// <summary>
    /// Selection flags. Those without a suffix select the player's goods for GIVE, and those ending
    /// in 1 select the villagers' goods for TAKE. Every select branch clears the other eleven
    /// flags, so at most one flag is true at a time.
    /// </summary>
    bool ISrectStagImgNormal, ISrectRabbitImgNormal, ISrectQuiverImgNormal,
        ISrectMilkBottleImgNormal, ISrectWaterBottleImgNormal, ISrectStagImgNormal1,
	    ISrectRabbitImgNormal1, ISrectQuiverImgNormal1, ISrectMilkBottleImgNormal1,
	    ISrectWaterBottleImgNormal1, ISrectArrowImgNormal, ISrectArrowImgNormal1;
    /// <summary>
    /// tempStags and tempRabbits hold the trade credit. Each stag or rabbit given adds 1 and each
    /// one taken back subtracts 1. TAKE prices are fractions (0.2, 0.34, 0.5), which is why these
    /// fields are float.
    /// </summary>
    float tempStags, tempRabbits, tempQuiver, tempMilk, tempWater, tempArrows;
    /// <summary>
    /// Count the milk and water takes paid from stag credit above 1. When a counter reaches 2, that
    /// item locks. They are reset only in Start.
    /// </summary>
    int Mcounter, Wcounter;
    /// <summary>
    /// Cached copies of the player's saved counts. Trades change these fields and write them back.
    /// If the same key changes after Start, the next trade here overwrites it with the cached
    /// value.
    /// </summary>
    int noOfStagsPlayer, noOfRabbitsPlayer, noOfQuiverPlayer, noOfMilkBottlePlayer, noOfWaterBottlePlayer, noOfArrowPlayer;
    /// <summary>
    /// noOfStagsVillagers is the number still wanted, and it goes down on GIVE but never below 0.
    /// noOfStagsVillagersHave is the number the villagers hold, and it limits how many stags TAKE
    /// can return.
    /// </summary>
    public static int noOfStagsVillagers, noOfStagsVillagersHave;
    public static int noOfRabbitsVillagers, noOfRabbitsVillagersHave;
    /// <summary>
    /// For quivers, milk, water and arrows, one count per item does double duty: GIVE raises it,
    /// TAKE lowers it, and TAKE needs it above 0.
    /// </summary>
    public static int noOfQuiverVillagers;
    public static int noOfMilkBottleVillagers, noOfWaterBottleVillagers, noOfArrowVillagers;
    /// <summary>
    /// Select which hut's keys a trade writes. The checks run in order 1 to 4 and the first true
    /// flag wins. If none is set, only the player's count is saved.
    /// </summary>
    public static bool isHut1;
    public static bool isHut2;
    public static bool isHut3;
    public static bool isHut4;
	/// <summary>
	/// Milk, water and arrow takes each need their lock to be true. In this class, only Start sets
	/// the locks true. The TAKE branches set them false.
	/// </summary>
	public static bool isQuiverLock,isWaterLock,isMilkLock,isArrowLock;
    /// <summary>
    /// SW and SH are read here, when the screen can be asked, before rectDone is built below.
    /// </summary>
    public void Start()
    {
        SW = Screen.width;
        SH = Screen.height;
		// Every lock starts open, so each item can be taken again after a restart.
		isQuiverLock = true;
		isWaterLock = true;
		isMilkLock = true;
		isArrowLock = true;
		// Credits and counters return to zero, so credit does not carry over between runs of
		// Start.
		tempStags=0;tempRabbits=0;tempQuiver=0;tempMilk=0;tempWater=0;tempArrows=0;
		Mcounter=0;Wcounter=0;
        isHut1 = false; isHut2 = false; isHut3 = false; isHut4 = false;
        // PlayerPrefs.GetInt returns 0 for a key that has never been set, so a fresh save starts
        // with empty player inventories.
        noOfStagsPlayer = PlayerPrefs.GetInt("NoOfStagsPlayer");
        noOfRabbitsPlayer = PlayerPrefs.GetInt("NoOfRabbitsPlayer");
        noOfQuiverPlayer = PlayerPrefs.GetInt("NoOfQuiverPlayer");
        noOfMilkBottlePlayer = PlayerPrefs.GetInt("NoOfMilkBottlePlayer");
        noOfWaterBottlePlayer = PlayerPrefs.GetInt("NoOfWaterBottlePlayer");
        noOfArrowPlayer = PlayerPrefs.GetInt("NoOfArrowPlayer");
        // With no item selected, neither GIVE nor TAKE is drawn until the player clicks an item.
        ISrectStagImgNormal = false; ISrectRabbitImgNormal = false;
        ISrectQuiverImgNormal = false; ISrectMilkBottleImgNormal = false;
        ISrectWaterBottleImgNormal = false; ISrectStagImgNormal1 = false;
        ISrectRabbitImgNormal1 = false; ISrectQuiverImgNormal1 = false;
        ISrectMilkBottleImgNormal1 = false; ISrectWaterBottleImgNormal1 = false;
        ISrectArrowImgNormal = false; ISrectArrowImgNormal1 = false;
        // The window starts closed, and OnGUI draws nothing until the flag is set.
        isBarterwindow = false;
        isBarter = false;
        // The width and height both scale with SH, which keeps the button's proportions across
        // aspect ratios. Example at 1920x1080: x 844.8, y 885.6, size 270 by 140.4.
        rectDone = new Rect(SW * 0.44f, SH * 0.82f, SH * 0.25f, SH * 0.13f);
    }
    /// <summary>
    /// Does nothing. All input and drawing happen in OnGUI.
    /// </summary>
    void Update()
    {
    }
    /// <summary>
    /// Unity may call OnGUI several times per frame for layout, repaint and input events.
    /// GUI.Button returns true only on the click event, so each trade runs once per click. The
    /// order of each pass is: panels, count labels, twelve item toggles, GIVE, TAKE, Done.
    /// </summary>
    public void OnGUI()
    {
        // Nothing below is drawn or handled while the window is closed, including the Done button.
        if (isBarterwindow == true)
        {
            // Both panels are sized from SH, so they keep their shape on any screen. Example at
            // 1920x1080: the left panel is at x 134.4, y 108, with size 648 by 799.2.
            GUI.DrawTexture(new Rect(SW * 0.07f, SH * 0.1f, SH * 0.6f, SH * 0.74f), BarterWindow);//Left Side Window(Player's)
            GUI.DrawTexture(new Rect(SW * 0.63f, SH * 0.1f, SH * 0.6f, SH * 0.74f), BarterWindow);//Right side window(Villlage's)
            // The player image sits at x SW*0.42, between the panels. The GIVE, TAKE and Done
            // buttons share the x of SW*0.44, below and over it.
            GUI.DrawTexture(new Rect(SW * 0.42f, SH * 0.2f, SH * 0.3f, SH * 0.6f), playerImg);//In middle player's image
            // Labels for all no's
            GUI.Label(new Rect(SW * 0.15f, SH * 0.35f, SH * 0.05f, SH * 0.05f), " " + PlayerPrefs.GetInt("NoOfStagsPlayer"), guiSkin.customStyles[0]);
            // Like the stag label above, the player's labels read PlayerPrefs on each pass instead
            // of the cached fields. Every trade saves before the next pass, so the two stay in
            // step.
            GUI.Label(new Rect(SW * 0.25f, SH * 0.35f, SH * 0.05f, SH * 0.05f), " " + PlayerPrefs.GetInt("NoOfRabbitsPlayer"), guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.34f, SH * 0.35f, SH * 0.05f, SH * 0.05f), " " + PlayerPrefs.GetInt("NoOfQuiverPlayer"), guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.15f, SH * 0.52f, SH * 0.05f, SH * 0.05f), " " + PlayerPrefs.GetInt("NoOfMilkBottlePlayer"), guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.25f, SH * 0.52f, SH * 0.05f, SH * 0.05f), " " + PlayerPrefs.GetInt("NoOfWaterBottlePlayer"), guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.34f, SH * 0.52f, SH * 0.05f, SH * 0.05f), " " + PlayerPrefs.GetInt("NoOfArrowPlayer"), guiSkin.customStyles[0]);

            // Stags and rabbits take two rows on the villager side: the row at SH*0.35 shows how
            // many they hold, and the row at SH*0.25 shows how many they still want. The other
            // four goods use one count each.
            GUI.Label(new Rect(SW * 0.71f, SH * 0.35f, SH * 0.05f, SH * 0.05f), " " + noOfStagsVillagersHave, guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.81f, SH * 0.35f, SH * 0.05f, SH * 0.05f), " " + noOfRabbitsVillagersHave, guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.71f, SH * 0.25f, SH * 0.05f, SH * 0.05f), " " + noOfStagsVillagers, guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.81f, SH * 0.25f, SH * 0.05f, SH * 0.05f), " " + noOfRabbitsVillagers, guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.90f, SH * 0.35f, SH * 0.05f, SH * 0.05f), " " + noOfQuiverVillagers, guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.71f, SH * 0.52f, SH * 0.05f, SH * 0.05f), " " + noOfMilkBottleVillagers, guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.81f, SH * 0.52f, SH * 0.05f, SH * 0.05f), " " + noOfWaterBottleVillagers, guiSkin.customStyles[0]);
            GUI.Label(new Rect(SW * 0.90f, SH * 0.52f, SH * 0.05f, SH * 0.05f), " " + noOfArrowVillagers, guiSkin.customStyles[0]);

            // First One (LEft SIde)
            if (ISrectStagImgNormal == false)
            {
                // Clicking an unselected item selects it and clears every other flag. The switch
                // to its Hover rect shows up on the next GUI pass.
                if (GUI.Button(rectStagImgNormal, "", guiSkin.customStyles[11]))
                {
                    ISrectStagImgNormal = true;
                    ISrectRabbitImgNormal = false;ISrectQuiverImgNormal = false;ISrectMilkBottleImgNormal = false;
                    ISrectWaterBottleImgNormal = false;ISrectStagImgNormal1 = false;ISrectRabbitImgNormal1 = false;
                    ISrectQuiverImgNormal1 = false;ISrectMilkBottleImgNormal1 = false;ISrectWaterBottleImgNormal1 = false;
                    ISrectArrowImgNormal = false;ISrectArrowImgNormal1 = false;
                }
            }
            else
            {
                // Clicking a selected item deselects it. With no other left item selected, GIVE
                // disappears.
                if (GUI.Button(rectStagImgHover, "", guiSkin.customStyles[11]))
                {
                    ISrectStagImgNormal = false;
                }
            }


            // The rabbit, quiver, milk, water and arrow toggles below follow the stag pattern
            // exactly, each with its own style index and rect pair.
            if (ISrectRabbitImgNormal == false)
            {
                if (GUI.Button(rectRabbitImgNormal, "", guiSkin.customStyles[12]))
                {
                    ISrectRabbitImgNormal = true; ISrectStagImgNormal = false; ISrectQuiverImgNormal = false; ISrectMilkBottleImgNormal = false;ISrectWaterBottleImgNormal = false; 
                    ISrectStagImgNormal1 = false;ISrectRabbitImgNormal1 = false;ISrectQuiverImgNormal1 = false;ISrectMilkBottleImgNormal1=false;ISrectWaterBottleImgNormal1=false;
                    ISrectArrowImgNormal=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectRabbitImgHover, "", guiSkin.customStyles[12]))
                {
                    ISrectRabbitImgNormal = false;
                }
            }

            if (ISrectQuiverImgNormal == false)
            {
                if (GUI.Button(rectQuiverImgNormal, "", guiSkin.customStyles[13]))
                {
                    ISrectQuiverImgNormal = true; ISrectStagImgNormal = false; ISrectRabbitImgNormal = false; ISrectMilkBottleImgNormal = false; 
				    ISrectWaterBottleImgNormal = false;  ISrectStagImgNormal1 = false;ISrectRabbitImgNormal1 = false;ISrectQuiverImgNormal1 = false;
				    ISrectMilkBottleImgNormal1=false;ISrectWaterBottleImgNormal1=false;ISrectArrowImgNormal=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectQuiverImgHover, "", guiSkin.customStyles[13]))
                {
                    ISrectQuiverImgNormal = false;
                }
            }

            if (ISrectMilkBottleImgNormal == false)
            {
                if (GUI.Button(rectMilkBottleImgNormal, "", guiSkin.customStyles[14]))
                {
                    ISrectMilkBottleImgNormal = true; ISrectStagImgNormal = false; ISrectRabbitImgNormal = false; ISrectQuiverImgNormal = false; 
					ISrectWaterBottleImgNormal = false;  ISrectStagImgNormal1 = false;ISrectRabbitImgNormal1 = false;ISrectQuiverImgNormal1 = false;
				    ISrectMilkBottleImgNormal1=false;ISrectWaterBottleImgNormal1=false;ISrectArrowImgNormal=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectMilkBottleImgHover, "", guiSkin.customStyles[14]))
                {
                    ISrectMilkBottleImgNormal = false;
                }
            }

            if (ISrectWaterBottleImgNormal == false)
            {
                if (GUI.Button(rectWaterBottleImgNormal, "", guiSkin.customStyles[15]))
                {
                    ISrectWaterBottleImgNormal = true; ISrectStagImgNormal = false; ISrectRabbitImgNormal = false; ISrectQuiverImgNormal = false; ISrectMilkBottleImgNormal = false; 
					ISrectStagImgNormal1 = false;ISrectRabbitImgNormal1 = false;ISrectQuiverImgNormal1 = false;
				    ISrectMilkBottleImgNormal1=false;ISrectWaterBottleImgNormal1=false;
                    ISrectArrowImgNormal=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectWaterBottleImgHover, "", guiSkin.customStyles[15]))
                {
                    ISrectWaterBottleImgNormal = false;
                }
            }

            if (ISrectArrowImgNormal == false)
            {
                if (GUI.Button(rectArrowImgNormal, "", guiSkin.customStyles[16]))
                {
                    ISrectArrowImgNormal = true; ISrectStagImgNormal = false; ISrectRabbitImgNormal = false; ISrectQuiverImgNormal = false; ISrectMilkBottleImgNormal = false; 
					ISrectWaterBottleImgNormal = false;  ISrectStagImgNormal1 = false;ISrectRabbitImgNormal1 = false;ISrectQuiverImgNormal1 = false;
				    ISrectMilkBottleImgNormal1=false;ISrectWaterBottleImgNormal1=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectArrowImgHover, "", guiSkin.customStyles[16]))
                {
                    ISrectArrowImgNormal = false;
                }
            }


            // Second One (Rihgt SIde)
            if (ISrectStagImgNormal1 == false)
            {
                // The right-hand toggles reuse styles 11 to 16, so each villager item looks like
                // the matching player item. Selecting one also clears all the left flags, which
                // hides GIVE while TAKE is shown.
                if (GUI.Button(rectStagImgNormal1, "", guiSkin.customStyles[11]))
                {
                    ISrectStagImgNormal1 = true; ISrectStagImgNormal = false;ISrectRabbitImgNormal=false;ISrectQuiverImgNormal=false;ISrectMilkBottleImgNormal=false;
				    ISrectWaterBottleImgNormal=false;ISrectRabbitImgNormal1=false;ISrectQuiverImgNormal1=false;ISrectMilkBottleImgNormal1=false;
				    ISrectWaterBottleImgNormal1=false;ISrectArrowImgNormal=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectStagImgHover1, "", guiSkin.customStyles[11]))
                {
                    ISrectStagImgNormal1 = false;
                }
            }


            if (ISrectRabbitImgNormal1 == false)
            {
                if (GUI.Button(rectRabbitImgNormal1, "", guiSkin.customStyles[12]))
                {
                    ISrectRabbitImgNormal1 = true; ISrectStagImgNormal = false;ISrectRabbitImgNormal=false;ISrectQuiverImgNormal=false;ISrectMilkBottleImgNormal=false;
				    ISrectWaterBottleImgNormal=false;ISrectStagImgNormal1=false;ISrectQuiverImgNormal1=false;ISrectMilkBottleImgNormal1=false;
				    ISrectWaterBottleImgNormal1=false;ISrectArrowImgNormal=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectRabbitImgHover1, "", guiSkin.customStyles[12]))
                {
                    ISrectRabbitImgNormal1 = false;
                }
            }

            if (ISrectQuiverImgNormal1 == false)
            {
                if (GUI.Button(rectQuiverImgNormal1, "", guiSkin.customStyles[13]))
                {
                    ISrectQuiverImgNormal1 = true; ISrectStagImgNormal = false;ISrectRabbitImgNormal=false;ISrectQuiverImgNormal=false;ISrectMilkBottleImgNormal=false;
				    ISrectWaterBottleImgNormal=false;ISrectStagImgNormal1=false;ISrectRabbitImgNormal1=false;ISrectMilkBottleImgNormal1=false;
				    ISrectWaterBottleImgNormal1=false;ISrectArrowImgNormal=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectQuiverImgHover1, "", guiSkin.customStyles[13]))
                {
                    ISrectQuiverImgNormal1 = false;
                }
            }

            if (ISrectMilkBottleImgNormal1 == false)
            {
                if (GUI.Button(rectMilkBottleImgNormal1, "", guiSkin.customStyles[14]))
                {
                    ISrectMilkBottleImgNormal1 = true; ISrectStagImgNormal = false;ISrectRabbitImgNormal=false;ISrectQuiverImgNormal=false;ISrectMilkBottleImgNormal=false;
				    ISrectWaterBottleImgNormal=false;ISrectStagImgNormal1=false;ISrectRabbitImgNormal1=false;ISrectQuiverImgNormal1=false;
				    ISrectWaterBottleImgNormal1=false;ISrectArrowImgNormal=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectMilkBottleImgHover1, "", guiSkin.customStyles[14]))
                {
                    ISrectMilkBottleImgNormal1 = false;
                }
            }

            if (ISrectWaterBottleImgNormal1 == false)
            {
                if (GUI.Button(rectWaterBottleImgNormal1, "", guiSkin.customStyles[15]))
                {
                    ISrectWaterBottleImgNormal1 = true; ISrectStagImgNormal = false;ISrectRabbitImgNormal=false;ISrectQuiverImgNormal=false;ISrectMilkBottleImgNormal=false;
				    ISrectWaterBottleImgNormal=false;ISrectStagImgNormal1=false;ISrectRabbitImgNormal1=false;ISrectQuiverImgNormal1=false;ISrectMilkBottleImgNormal1=false;
                    ISrectArrowImgNormal=false;ISrectArrowImgNormal1=false;
                }
            }
            else
            {
                if (GUI.Button(rectWaterBottleImgHover1, "", guiSkin.customStyles[15]))
                {
                    ISrectWaterBottleImgNormal1 = false;

                }
            }

            if (ISrectArrowImgNormal1 == false)
            {
                if (GUI.Button(rectArrowImgNormal1, "", guiSkin.customStyles[16]))
                {
                    ISrectArrowImgNormal1 = true; ISrectStagImgNormal = false;ISrectRabbitImgNormal=false;ISrectQuiverImgNormal=false;ISrectMilkBottleImgNormal=false;
				    ISrectWaterBottleImgNormal=false;ISrectStagImgNormal1=false;ISrectRabbitImgNormal1=false;ISrectQuiverImgNormal1=false;ISrectMilkBottleImgNormal1=false;
				    ISrectWaterBottleImgNormal1=false;ISrectArrowImgNormal=false;
                   
                }
            }
            else
            {
                if (GUI.Button(rectArrowImgHover1, "", guiSkin.customStyles[16]))
                {
                    ISrectArrowImgNormal1 = false;

                }
            }

            //(LEFT SIde) GIVE button for the selected item
            if ((ISrectStagImgNormal == true) || (ISrectRabbitImgNormal == true) || (ISrectQuiverImgNormal == true)
                || (ISrectMilkBottleImgNormal == true) || (ISrectWaterBottleImgNormal == true) || (ISrectArrowImgNormal == true))
            {
                // The else-if chain below acts on the first selected flag in the order stag,
                // rabbit, quiver, milk, water, arrow.
                if (GUI.Button(new Rect(SW * 0.44f, SH * 0.40f, SH * 0.25f, SH * 0.13f), "GIVE"))
                {
                    if (ISrectStagImgNormal == true)
                    {
                        // Example: the player has 2 stags and the villagers want 1 and hold 0.
                        // After GIVE the player has 1, they want 0, they hold 1, and tempStags is
                        // 1. A second GIVE leaves them wanting 0 (the floor), holding 2, with
                        // tempStags at 2.
                        if (noOfStagsPlayer > 0)
                        {
                            tempStags += 1;
                            noOfStagsPlayer--;
                            if (noOfStagsVillagers > 0)
                                noOfStagsVillagers--;
                            noOfStagsVillagersHave++;
                            PlayerPrefs.SetInt("NoOfStagsPlayer", noOfStagsPlayer);
                            // The hut key stores the wanted count, on GIVE and on TAKE.
                            if (isHut1)
                                PlayerPrefs.SetInt("hutOneStags", noOfStagsVillagers);
                            else if (isHut2)
                                PlayerPrefs.SetInt("hutTwoStags", noOfStagsVillagers);
                            else if (isHut3)
                                PlayerPrefs.SetInt("hutThreeStags", noOfStagsVillagers);
                            else if (isHut4)
                                PlayerPrefs.SetInt("hutFourStags", noOfStagsVillagers);
                            // Save flushes the changed keys at once, so a trade survives even if
                            // the game stops before PlayerPrefs would otherwise be written.
                            PlayerPrefs.Save();
                        }
                    }
                    else if (ISrectRabbitImgNormal == true)
                    {
                        if (noOfRabbitsPlayer > 0)
                        {
                            tempRabbits += 1;
                            noOfRabbitsPlayer--;
                            if (noOfRabbitsVillagers > 0)
                                noOfRabbitsVillagers--;
                            noOfRabbitsVillagersHave++;
                            PlayerPrefs.SetInt("NoOfRabbitsPlayer", noOfRabbitsPlayer);
                            if (isHut1)
                                PlayerPrefs.SetInt("hutOneRabbits", noOfRabbitsVillagers);
                            else if (isHut2)
                                PlayerPrefs.SetInt("hutTwoRabbits", noOfRabbitsVillagers);
                            else if (isHut3)
                                PlayerPrefs.SetInt("hutThreeRabbits", noOfRabbitsVillagers);
                            else if (isHut4)
                                PlayerPrefs.SetInt("hutFourRabbits", noOfRabbitsVillagers);
                            PlayerPrefs.Save();
                        }
                    }
                    else if (ISrectQuiverImgNormal == true)
                    {
                        // Giving a quiver, milk, water or arrow earns no credit. It only moves one
                        // unit into the villagers' count and saves both sides.
                        if (noOfQuiverPlayer > 0)
                        {
                            noOfQuiverPlayer--;
                            noOfQuiverVillagers++;
                            PlayerPrefs.SetInt("NoOfQuiverPlayer", noOfQuiverPlayer);
                            if (isHut1)
                                PlayerPrefs.SetInt("hutOneQuiver", noOfQuiverVillagers);
                            else if (isHut2)
                                PlayerPrefs.SetInt("hutTwoQuiver", noOfQuiverVillagers);
                            else if (isHut3)
                                PlayerPrefs.SetInt("hutThreeQuiver", noOfQuiverVillagers);
                            else if (isHut4)
                                PlayerPrefs.SetInt("hutFourQuiver", noOfQuiverVillagers);
                            PlayerPrefs.Save();
                        }
                    }
                    else if (ISrectMilkBottleImgNormal == true)
                    {
                        if (noOfMilkBottlePlayer > 0)
                        {
                            noOfMilkBottlePlayer--;
                            noOfMilkBottleVillagers++;
                            PlayerPrefs.SetInt("NoOfMilkBottlePlayer", noOfMilkBottlePlayer);
                            if (isHut1)
                                PlayerPrefs.SetInt("hutOneMilkBottles", noOfMilkBottleVillagers);
                            else if (isHut2)
                                PlayerPrefs.SetInt("hutTwoMilkBottles", noOfMilkBottleVillagers);
                            else if (isHut3)
                                PlayerPrefs.SetInt("hutThreeMilkBottles", noOfMilkBottleVillagers);
                            else if (isHut4)
                                PlayerPrefs.SetInt("hutFourMilkBottles", noOfMilkBottleVillagers);
                            PlayerPrefs.Save();
                        }
                    }
                    else if (ISrectWaterBottleImgNormal == true)
                    {
                        if (noOfWaterBottlePlayer > 0)
                        {
                            noOfWaterBottlePlayer--;
                            noOfWaterBottleVillagers++;
                            PlayerPrefs.SetInt("NoOfWaterBottlePlayer", noOfWaterBottlePlayer);
                            if (isHut1)
                                PlayerPrefs.SetInt("hutOneWaterBottles", noOfWaterBottleVillagers);
                            else if (isHut2)
                                PlayerPrefs.SetInt("hutTwoWaterBottles", noOfWaterBottleVillagers);
                            else if (isHut3)
                                PlayerPrefs.SetInt("hutThreeWaterBottles", noOfWaterBottleVillagers);
                            else if (isHut4)
                                PlayerPrefs.SetInt("hutFourWaterBottles", noOfWaterBottleVillagers);
                            PlayerPrefs.Save();
                        }
                    }
                    else if (ISrectArrowImgNormal == true)
                    {
                        if (noOfArrowPlayer > 0)
                        {
                            noOfArrowPlayer--;
                            noOfArrowVillagers++;
                            PlayerPrefs.SetInt("NoOfArrowPlayer", noOfArrowPlayer);
                            if (isHut1)
                                PlayerPrefs.SetInt("hutOneArrows", noOfArrowVillagers);
                            else if (isHut2)
                                PlayerPrefs.SetInt("hutTwoArrows", noOfArrowVillagers);
                            else if (isHut3)
                                PlayerPrefs.SetInt("hutThreeArrows", noOfArrowVillagers);
                            else if (isHut4)
                                PlayerPrefs.SetInt("hutFourArrows", noOfArrowVillagers);
                            PlayerPrefs.Save();
                        }
                    }

                }
            }


            //(Right SIde) TAKE button for the selected item
            if ((ISrectStagImgNormal1 == true) || (ISrectRabbitImgNormal1 == true) || (ISrectQuiverImgNormal1 == true)
                || (ISrectMilkBottleImgNormal1 == true) || (ISrectWaterBottleImgNormal1 == true) || (ISrectArrowImgNormal1==true))
            {
                if (GUI.Button(new Rect(SW * 0.44f, SH * 0.6f, SH * 0.25f, SH * 0.13f), "TAKE"))
                {
					// TAKE hands back a stag that was given and removes its credit. The wanted
					// count is not restored, so the hut key is rewritten with its unchanged value.
					if (ISrectStagImgNormal1 == true)
					 {
						 if (noOfStagsVillagersHave > 0)
						  {
							// Example: with tempStags 2 and the villagers holding 2, TAKE leaves
							// tempStags 1, the villagers holding 1, and the player one stag
							// richer.
							tempStags -= 1;
							noOfStagsPlayer++;noOfStagsVillagersHave--;PlayerPrefs.SetInt("NoOfStagsPlayer", noOfStagsPlayer);
							if (isHut1)
								PlayerPrefs.SetInt("hutOneStags", noOfStagsVillagers);
							else if (isHut2)
								PlayerPrefs.SetInt("hutTwoStags", noOfStagsVillagers);
							else if (isHut3)
								PlayerPrefs.SetInt("hutThreeStags", noOfStagsVillagers);
							else if (isHut4)
								PlayerPrefs.SetInt("hutFourStags", noOfStagsVillagers);
							PlayerPrefs.Save();
						  }
					 }
					 else if (ISrectRabbitImgNormal1 == true)
					  {
							 if (noOfRabbitsVillagersHave > 0)
							  {
								tempRabbits -=1;
								noOfRabbitsPlayer++;noOfRabbitsVillagersHave--;PlayerPrefs.SetInt("NoOfRabbitsPlayer", noOfRabbitsPlayer);
								if (isHut1)
									PlayerPrefs.SetInt("hutOneRabbits", noOfRabbitsVillagers);
								else if (isHut2)
									PlayerPrefs.SetInt("hutTwoRabbits", noOfRabbitsVillagers);
								else if (isHut3)
									PlayerPrefs.SetInt("hutThreeRabbits", noOfRabbitsVillagers);
								else if (isHut4)
									PlayerPrefs.SetInt("hutFourRabbits", noOfRabbitsVillagers);
								PlayerPrefs.Save();
							  }

					  }
					else if (ISrectQuiverImgNormal1 == true)
					  {
						// A quiver needs exactly 3 of either credit. Example: after three stags, a
						// milk take first leaves tempStags 2.8, which this test rejects.
						if (noOfQuiverVillagers > 0)
							 if (tempRabbits == 3 || tempStags == 3)
									{
									  // Example: with tempStags 3 and tempRabbits 1, one quiver
									  // leaves tempStags 2 and tempRabbits 0.
									  noOfQuiverPlayer++;noOfQuiverVillagers--;
									  // A quiver clears all rabbit credit but only one stag
									  // credit, when stags paid. Example: tempStags 3 becomes 2.
									  tempRabbits = 0;if (tempStags == 3) tempStags -= 1;PlayerPrefs.SetInt("NoOfQuiverPlayer", noOfQuiverPlayer);
									  if (isHut1)
										PlayerPrefs.SetInt("hutOneQuiver", noOfQuiverVillagers);
									  else if (isHut2)
										PlayerPrefs.SetInt("hutTwoQuiver", noOfQuiverVillagers);
									  else if (isHut3)
										PlayerPrefs.SetInt("hutThreeQuiver", noOfQuiverVillagers);
									  else if (isHut4)
										PlayerPrefs.SetInt("hutFourQuiver", noOfQuiverVillagers);
									  PlayerPrefs.Save();
									}
					   
					  }
					else if (ISrectMilkBottleImgNormal1 == true)
					  {
							 if (noOfMilkBottleVillagers > 0)
							 {
								 // This passes when tempRabbits is exactly 1 or tempStags is above 0 up
								 // to 3.
								 if ((tempRabbits == 1) || (tempStags <= 3 && tempStags > 0))
								 if ( isMilkLock ==true){
									// Every milk take zeroes rabbit credit. Example: with
									// tempRabbits 1 and tempStags 0, one milk leaves tempRabbits
									// 0, and the check below locks milk because 0 is at most 1.
									noOfMilkBottlePlayer++;
									noOfMilkBottleVillagers--;
									tempRabbits = 0; 

// With one stag credit or less left, milk locks for the rest of the session.
if (tempStags <= 1) 
{
// This check runs before the 0.2 step below, so it sees the stag credit as it was before this
// take.
isMilkLock = false;
}
if (tempStags <= 3 && tempStags > 1)
{tempStags -= 0.2f;
Mcounter +=1;
if (Mcounter ==2)
{isMilkLock = false;}
}

									PlayerPrefs.SetInt("NoOfMilkBottlePlayer", noOfMilkBottlePlayer);
									if (isHut1)
										PlayerPrefs.SetInt("hutOneMilkBottles", noOfMilkBottleVillagers);
									else if (isHut2)
										PlayerPrefs.SetInt("hutTwoMilkBottles", noOfMilkBottleVillagers);
									else if (isHut3)
										PlayerPrefs.SetInt("hutThreeMilkBottles", noOfMilkBottleVillagers);
									else if (isHut4)
										PlayerPrefs.SetInt("hutFourMilkBottles", noOfMilkBottleVillagers);
									PlayerPrefs.Save();
								 }
							 }
					  }
					else if (ISrectWaterBottleImgNormal1 == true)
					  {
							 // Water accepts rabbit credit above 0 up to 1, or stag credit above 0
							 // up to 3, as long as the water lock is open.
							 if (noOfWaterBottleVillagers > 0)
								 if ((tempRabbits <= 1 && tempRabbits > 0) || (tempStags <= 3 && tempStags > 0))
									 if (isWaterLock ==true){
									 noOfWaterBottlePlayer++;
									 noOfWaterBottleVillagers--;
									 // Rabbit credit drops by 0.5 whichever credit qualified.
									 // Example: with tempRabbits 1 and no stags, two waters bring
									 // it to 0.5 and then 0, after which rabbit credit no longer
									 // qualifies.
									 tempRabbits -= 0.5f; 
                                     // A stag credit of exactly 1 buys one water, which leaves 0.8
                                     // and locks water. The check below then sees 0.8, so it does
                                     // not take a second step.
                                     if (tempStags == 1)
									 {tempStags -= 0.2f;isWaterLock = false;}
                                     if (tempStags <= 3 && tempStags > 1)
                                       {tempStags -= 0.2f;
                                        Wcounter +=1;
                                    if (Wcounter ==2)
                                      {isWaterLock = false;}
                                            }                                    
									 PlayerPrefs.SetInt("NoOfWaterBottlePlayer", noOfWaterBottlePlayer);
									 if (isHut1)
										 PlayerPrefs.SetInt("hutOneWaterBottles", noOfWaterBottleVillagers);
									 else if (isHut2)
										 PlayerPrefs.SetInt("hutTwoWaterBottles", noOfWaterBottleVillagers);
									 else if (isHut3)
										 PlayerPrefs.SetInt("hutThreeWaterBottles", noOfWaterBottleVillagers);
									 else if (isHut4)
										 PlayerPrefs.SetInt("hutFourWaterBottles", noOfWaterBottleVillagers);
									 PlayerPrefs.Save();
									 }
					  }
					else if (ISrectArrowImgNormal1 == true)
					  {if (noOfArrowVillagers > 0)
						 {
						 // Arrows need rabbit or stag credit above 0 up to 1. Stags above 1 do not
						 // qualify.
						 if ((tempRabbits <= 1 && tempRabbits > 0) || (tempStags <= 1 && tempStags > 0))
						 {if (isArrowLock ==true){
						 // Rabbit credit drops by 0.34 per arrow. When stag credit is outside the
						 // range from just above 0 to 1, arrows lock after this take. Example:
						 // with tempRabbits 1 and tempStags 0, one arrow leaves 0.66 and locks
						 // arrows. With tempStags 1, each arrow takes 0.2 and leaves the lock
						 // open.
						 noOfArrowPlayer++;noOfArrowVillagers--;
						 tempRabbits -= 0.34f;if((tempStags <= 1 && tempStags > 0)){tempStags -= 0.2f;}else{isArrowLock =false;}
						 PlayerPrefs.SetInt("NoOfArrowPlayer", noOfArrowPlayer);
						 if (isHut1)
							 PlayerPrefs.SetInt("hutOneArrows", noOfArrowVillagers);
						 else if (isHut2)
							 PlayerPrefs.SetInt("hutTwoArrows", noOfArrowVillagers);
						 else if (isHut3)
							 PlayerPrefs.SetInt("hutThreeArrows", noOfArrowVillagers);
						 else if (isHut4)
							 PlayerPrefs.SetInt("hutFourArrows", noOfArrowVillagers);
						 PlayerPrefs.Save();
						 }
                        }}}
                }
            }
            //Down Done button closes the barter window and resumes the game
            if (GUI.Button(rectDone, "", guiSkin.customStyles[8]))
            {
                // Selections, credits and counters are not cleared here, so reopening the window
                // keeps them until Start runs again.
                isBarterwindow = false;
                isBarter = false;
                // The barter camera is switched off before time resumes, and Time.timeScale 1
                // restores normal game speed.
                gameController.BarterCam.SetActive(false);
                Time.timeScale = 1;
            }
        }
    }
}
