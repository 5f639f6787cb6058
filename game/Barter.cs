/*
 * Runs a trade screen where the player gives stags and rabbits to villagers and spends the credit
 * this earns on quivers and bottles. Start places every rectangle by screen size and sets the
 * villagers' starting stock. While the static isBarter flag is set, OnGUI draws both inventories
 * and lets the player select one item on either side. A give button handles player items and a
 * take button handles villager items. Giving adds to the static credit counters tempStags and
 * tempRabbits, and taking spends them. The Done button closes the screen, restores the time scale,
 * drops any unspent credit and schedules Reset 120 seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class Barter : MonoBehaviour
{
	public GUISkin guiSkin;

	public Texture playerImg;

	public Texture BarterWindow;

	public Texture stagImg;

	public Texture RabbitImg;

	public Texture quiverImg;

	public Texture milkBottleImg;

	public Texture waterBottleImg;

	public GameController gameController;

	[NonSerialized]
	public static bool isBarterwindow;

	/// <summary>
	/// Master switch for OnGUI: while it is false the method returns before drawing anything. Start
	/// and the Done button clear it, and nothing in this class sets it true.
	/// </summary>
	[NonSerialized]
	public static bool isBarter;

	/// <summary>
	/// Bounds of the Done button, set in Start to sit at the lower right (80% across, 85% down).
	/// </summary>
	private Rect rectDone;

	/// <summary>
	/// Each item has a Normal rect for its unselected button and a Hover rect for its selected
	/// button. The Hover rect is 0.02 screen widths larger and shifted up and left by 0.01, so it
	/// is centred horizontally on the Normal rect. Fields without a suffix sit in the left (player)
	/// panel, and those ending in 1 sit in the right (villager) panel. Start overwrites all of
	/// them, so values set in the Inspector do not survive.
	/// </summary>
	public Rect rectStagImgNormal;

	public Rect rectStagImgHover;

	public Rect rectRabbitImgNormal;

	public Rect rectRabbitImgHover;

	public Rect rectQuiverImgNormal;

	public Rect rectQuiverImgHover;

	public Rect rectMilkBottleImgNormal;

	public Rect rectMilkBottleImgHover;

	public Rect rectWaterBottleImgNormal;

	public Rect rectWaterBottleImgHover;

	public Rect rectStagImgNormal1;

	public Rect rectStagImgHover1;

	public Rect rectRabbitImgNormal1;

	public Rect rectRabbitImgHover1;

	public Rect rectQuiverImgNormal1;

	public Rect rectQuiverImgHover1;

	public Rect rectMilkBottleImgNormal1;

	public Rect rectMilkBottleImgHover1;

	public Rect rectWaterBottleImgNormal1;

	public Rect rectWaterBottleImgHover1;

	/// <summary>
	/// Selection flags, one per item button. Clicking an unselected item sets its flag and clears
	/// the other nine, so at most one item across both panels is selected at a time.
	/// </summary>
	private bool ISrectStagImgNormal;

	private bool ISrectRabbitImgNormal;

	private bool ISrectQuiverImgNormal;

	private bool ISrectMilkBottleImgNormal;

	private bool ISrectWaterBottleImgNormal;

	private bool ISrectStagImgNormal1;

	private bool ISrectRabbitImgNormal1;

	private bool ISrectQuiverImgNormal1;

	private bool ISrectMilkBottleImgNormal1;

	private bool ISrectWaterBottleImgNormal1;

	private bool ISrectArrowImgNormal;

	private bool ISrectArrowImgNormal1;

	private int noOfStagsPlayer;

	[NonSerialized]
	public static int noOfStagsVillagersHave;

	private int noOfRabbitsPlayer;

	[NonSerialized]
	public static int noOfRabbitsVillagersHave;

	/// <summary>
	/// The player's quiver count starts at the default 0 and only grows, by one for each quiver
	/// taken; this class only displays it.
	/// </summary>
	private int noOfQuiverPlayer;

	/// <summary>
	/// Villager quiver stock. Start sets it to 2, and Reset restocks it to 1 only once it has
	/// reached 0 or below.
	/// </summary>
	[NonSerialized]
	public static int noOfQuiverVillagers;

	private int noOfMilkBottlePlayer;

	[NonSerialized]
	public static int noOfMilkBottleVillagers;

	private int noOfWaterBottlePlayer;

	[NonSerialized]
	public static int noOfWaterBottleVillagers;

	/// <summary>
	/// Stag credit earned during this visit: each stag given adds one, and each quiver taken uses
	/// one. Done clears it, so unspent credit does not carry over to the next visit.
	/// </summary>
	[NonSerialized]
	public static int tempStags;

	/// <summary>
	/// Rabbit credit is a float because each bottle costs half a rabbit. Giving one rabbit adds
	/// 1.0, and each milk or water bottle subtracts 0.5, so one rabbit buys two bottles.
	/// </summary>
	[NonSerialized]
	public static float tempRabbits;

	/// <summary>
	/// Positions are fractions of the screen size read once here, so the layout does not follow a
	/// later resolution change. The item rects use Screen.width for both width and height, which
	/// keeps the buttons square on any aspect ratio.
	/// </summary>
	public virtual void Start()
	{
		rectStagImgNormal = new Rect(Screen.width * 0.085f, Screen.height * 0.258f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectStagImgHover = new Rect(Screen.width * 0.075f, Screen.height * 0.248f, Screen.width * 0.095f, Screen.width * 0.095f);
		rectRabbitImgNormal = new Rect(Screen.width * 0.19f, Screen.height * 0.253f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectRabbitImgHover = new Rect(Screen.width * 0.18f, Screen.height * 0.243f, Screen.width * 0.095f, Screen.width * 0.095f);
		rectQuiverImgNormal = new Rect(Screen.width * 0.305f, Screen.height * 0.255f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectQuiverImgHover = new Rect(Screen.width * 0.295f, Screen.height * 0.245f, Screen.width * 0.095f, Screen.width * 0.095f);
		rectMilkBottleImgNormal = new Rect(Screen.width * 0.085f, Screen.height * 0.423f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectMilkBottleImgHover = new Rect(Screen.width * 0.075f, Screen.height * 0.413f, Screen.width * 0.095f, Screen.width * 0.095f);
		rectWaterBottleImgNormal = new Rect(Screen.width * 0.19f, Screen.height * 0.423f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectWaterBottleImgHover = new Rect(Screen.width * 0.18f, Screen.height * 0.413f, Screen.width * 0.095f, Screen.width * 0.095f);
		rectStagImgNormal1 = new Rect(Screen.width * 0.61f, Screen.height * 0.253f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectStagImgHover1 = new Rect(Screen.width * 0.6f, Screen.height * 0.243f, Screen.width * 0.095f, Screen.width * 0.095f);
		rectRabbitImgNormal1 = new Rect(Screen.width * 0.72f, Screen.height * 0.253f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectRabbitImgHover1 = new Rect(Screen.width * 0.71f, Screen.height * 0.243f, Screen.width * 0.095f, Screen.width * 0.095f);
		rectQuiverImgNormal1 = new Rect(Screen.width * 0.84f, Screen.height * 0.255f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectQuiverImgHover1 = new Rect(Screen.width * 0.83f, Screen.height * 0.245f, Screen.width * 0.095f, Screen.width * 0.095f);
		rectMilkBottleImgNormal1 = new Rect(Screen.width * 0.61f, Screen.height * 0.423f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectMilkBottleImgHover1 = new Rect(Screen.width * 0.6f, Screen.height * 0.413f, Screen.width * 0.095f, Screen.width * 0.095f);
		rectWaterBottleImgNormal1 = new Rect(Screen.width * 0.72f, Screen.height * 0.423f, Screen.width * 0.075f, Screen.width * 0.075f);
		rectWaterBottleImgHover1 = new Rect(Screen.width * 0.71f, Screen.height * 0.413f, Screen.width * 0.095f, Screen.width * 0.095f);
		tempStags = 0;
		tempRabbits = 0f;
		// Initial villager stock for the three buyable items; the villager stag and rabbit counts
		// are left unchanged.
		noOfQuiverVillagers = 2;
		noOfMilkBottleVillagers = 5;
		noOfWaterBottleVillagers = 5;
		ISrectStagImgNormal = false;
		ISrectRabbitImgNormal = false;
		ISrectQuiverImgNormal = false;
		ISrectMilkBottleImgNormal = false;
		ISrectWaterBottleImgNormal = false;
		ISrectStagImgNormal1 = false;
		ISrectRabbitImgNormal1 = false;
		ISrectQuiverImgNormal1 = false;
		ISrectMilkBottleImgNormal1 = false;
		ISrectWaterBottleImgNormal1 = false;
		isBarterwindow = false;
		isBarter = false;
		rectDone = new Rect(Screen.width * 0.8f, Screen.height * 0.85f, Screen.width * 0.125f, Screen.width * 0.065f);
		// Label font size scales with screen width and is truncated to an int: at 1280 pixels
		// wide, 1280 × 0.023 = 29.44, giving size 29. This sets the style on the assigned skin, so
		// anything else drawing with customStyles[0] gets the same size.
		guiSkin.customStyles[0].fontSize = (int)(Screen.width * 0.023f);
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Unity's immediate-mode GUI may call this several times per frame, once per GUI event.
	/// GUI.Button returns true only for the event that completes a click, so each state change
	/// below happens once per click.
	/// </summary>
	public virtual void OnGUI()
	{
		if (!isBarter)
		{
			return;
		}
		// Two panel backgrounds, the left one for the player's goods and the right one for the
		// villagers', with the player image drawn between them.
		GUI.DrawTexture(new Rect(Screen.width * 0.06f, Screen.height * 0.11f, Screen.width * 0.36f, Screen.height * 0.7f), BarterWindow);
		GUI.DrawTexture(new Rect(Screen.width * 0.59f, Screen.height * 0.11f, Screen.width * 0.36f, Screen.height * 0.7f), BarterWindow);
		GUI.DrawTexture(new Rect(Screen.width * 0.43f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.5f), playerImg);
		// The player's stag and rabbit counts come straight from FireButton's static counters, so
		// trades here change that inventory directly.
		GUI.Label(new Rect(Screen.width * 0.14f, Screen.height * 0.35f, Screen.width * 0.025f, Screen.width * 0.025f), " " + FireButton.noOfStags, guiSkin.customStyles[0]);
		GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.35f, Screen.width * 0.025f, Screen.width * 0.025f), " " + FireButton.noOfRabbits, guiSkin.customStyles[0]);
		GUI.Label(new Rect(Screen.width * 0.36f, Screen.height * 0.35f, Screen.width * 0.025f, Screen.width * 0.025f), " " + noOfQuiverPlayer, guiSkin.customStyles[0]);
		GUI.Label(new Rect(Screen.width * 0.14f, Screen.height * 0.52f, Screen.width * 0.025f, Screen.width * 0.025f), " " + noOfMilkBottlePlayer, guiSkin.customStyles[0]);
		GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.52f, Screen.width * 0.025f, Screen.width * 0.025f), " " + noOfWaterBottlePlayer, guiSkin.customStyles[0]);
		GUI.Label(new Rect(Screen.width * 0.67f, Screen.height * 0.35f, Screen.width * 0.025f, Screen.width * 0.025f), " " + noOfStagsVillagersHave, guiSkin.customStyles[0]);
		GUI.Label(new Rect(Screen.width * 0.78f, Screen.height * 0.35f, Screen.width * 0.025f, Screen.width * 0.025f), " " + noOfRabbitsVillagersHave, guiSkin.customStyles[0]);
		GUI.Label(new Rect(Screen.width * 0.89f, Screen.height * 0.35f, Screen.width * 0.025f, Screen.width * 0.025f), " " + noOfQuiverVillagers, guiSkin.customStyles[0]);
		GUI.Label(new Rect(Screen.width * 0.675f, Screen.height * 0.52f, Screen.width * 0.025f, Screen.width * 0.025f), " " + noOfMilkBottleVillagers, guiSkin.customStyles[0]);
		GUI.Label(new Rect(Screen.width * 0.78f, Screen.height * 0.52f, Screen.width * 0.025f, Screen.width * 0.025f), " " + noOfWaterBottleVillagers, guiSkin.customStyles[0]);
		// Each of the ten blocks draws either the Normal button (unselected) or the larger Hover
		// button (selected), using the same style. Later blocks already see any flags that earlier
		// blocks changed in the same pass.
		if (!ISrectStagImgNormal)
		{
			if (GUI.Button(rectStagImgNormal, string.Empty, guiSkin.customStyles[11]))
			{
				ISrectStagImgNormal = true;
				ISrectRabbitImgNormal = false;
				ISrectQuiverImgNormal = false;
				ISrectMilkBottleImgNormal = false;
				ISrectWaterBottleImgNormal = false;
				ISrectStagImgNormal1 = false;
				ISrectRabbitImgNormal1 = false;
				ISrectQuiverImgNormal1 = false;
				ISrectMilkBottleImgNormal1 = false;
				ISrectWaterBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectStagImgHover, string.Empty, guiSkin.customStyles[11]))
		{
			ISrectStagImgNormal = false;
		}
		if (!ISrectRabbitImgNormal)
		{
			if (GUI.Button(rectRabbitImgNormal, string.Empty, guiSkin.customStyles[12]))
			{
				ISrectRabbitImgNormal = true;
				ISrectStagImgNormal = false;
				ISrectQuiverImgNormal = false;
				ISrectMilkBottleImgNormal = false;
				ISrectWaterBottleImgNormal = false;
				ISrectStagImgNormal1 = false;
				ISrectRabbitImgNormal1 = false;
				ISrectQuiverImgNormal1 = false;
				ISrectMilkBottleImgNormal1 = false;
				ISrectWaterBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectRabbitImgHover, string.Empty, guiSkin.customStyles[12]))
		{
			ISrectRabbitImgNormal = false;
		}
		if (!ISrectQuiverImgNormal)
		{
			if (GUI.Button(rectQuiverImgNormal, string.Empty, guiSkin.customStyles[13]))
			{
				ISrectQuiverImgNormal = true;
				ISrectStagImgNormal = false;
				ISrectRabbitImgNormal = false;
				ISrectMilkBottleImgNormal = false;
				ISrectWaterBottleImgNormal = false;
				ISrectStagImgNormal1 = false;
				ISrectRabbitImgNormal1 = false;
				ISrectQuiverImgNormal1 = false;
				ISrectMilkBottleImgNormal1 = false;
				ISrectWaterBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectQuiverImgHover, string.Empty, guiSkin.customStyles[13]))
		{
			ISrectQuiverImgNormal = false;
		}
		if (!ISrectMilkBottleImgNormal)
		{
			if (GUI.Button(rectMilkBottleImgNormal, string.Empty, guiSkin.customStyles[14]))
			{
				ISrectMilkBottleImgNormal = true;
				ISrectStagImgNormal = false;
				ISrectRabbitImgNormal = false;
				ISrectQuiverImgNormal = false;
				ISrectWaterBottleImgNormal = false;
				ISrectStagImgNormal1 = false;
				ISrectRabbitImgNormal1 = false;
				ISrectQuiverImgNormal1 = false;
				ISrectMilkBottleImgNormal1 = false;
				ISrectWaterBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectMilkBottleImgHover, string.Empty, guiSkin.customStyles[14]))
		{
			ISrectMilkBottleImgNormal = false;
		}
		if (!ISrectWaterBottleImgNormal)
		{
			if (GUI.Button(rectWaterBottleImgNormal, string.Empty, guiSkin.customStyles[15]))
			{
				ISrectWaterBottleImgNormal = true;
				ISrectStagImgNormal = false;
				ISrectRabbitImgNormal = false;
				ISrectQuiverImgNormal = false;
				ISrectMilkBottleImgNormal = false;
				ISrectStagImgNormal1 = false;
				ISrectRabbitImgNormal1 = false;
				ISrectQuiverImgNormal1 = false;
				ISrectMilkBottleImgNormal1 = false;
				ISrectWaterBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectWaterBottleImgHover, string.Empty, guiSkin.customStyles[15]))
		{
			ISrectWaterBottleImgNormal = false;
		}
		// The right-panel blocks mirror the left ones, using the same styles 11 to 15 per item and
		// the rects ending in 1.
		if (!ISrectStagImgNormal1)
		{
			if (GUI.Button(rectStagImgNormal1, string.Empty, guiSkin.customStyles[11]))
			{
				ISrectStagImgNormal1 = true;
				ISrectStagImgNormal = false;
				ISrectRabbitImgNormal = false;
				ISrectQuiverImgNormal = false;
				ISrectMilkBottleImgNormal = false;
				ISrectWaterBottleImgNormal = false;
				ISrectRabbitImgNormal1 = false;
				ISrectQuiverImgNormal1 = false;
				ISrectMilkBottleImgNormal1 = false;
				ISrectWaterBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectStagImgHover1, string.Empty, guiSkin.customStyles[11]))
		{
			ISrectStagImgNormal1 = false;
		}
		if (!ISrectRabbitImgNormal1)
		{
			if (GUI.Button(rectRabbitImgNormal1, string.Empty, guiSkin.customStyles[12]))
			{
				ISrectRabbitImgNormal1 = true;
				ISrectStagImgNormal = false;
				ISrectRabbitImgNormal = false;
				ISrectQuiverImgNormal = false;
				ISrectMilkBottleImgNormal = false;
				ISrectWaterBottleImgNormal = false;
				ISrectStagImgNormal1 = false;
				ISrectQuiverImgNormal1 = false;
				ISrectMilkBottleImgNormal1 = false;
				ISrectWaterBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectRabbitImgHover1, string.Empty, guiSkin.customStyles[12]))
		{
			ISrectRabbitImgNormal1 = false;
		}
		if (!ISrectQuiverImgNormal1)
		{
			if (GUI.Button(rectQuiverImgNormal1, string.Empty, guiSkin.customStyles[13]))
			{
				ISrectQuiverImgNormal1 = true;
				ISrectStagImgNormal = false;
				ISrectRabbitImgNormal = false;
				ISrectQuiverImgNormal = false;
				ISrectMilkBottleImgNormal = false;
				ISrectWaterBottleImgNormal = false;
				ISrectStagImgNormal1 = false;
				ISrectRabbitImgNormal1 = false;
				ISrectMilkBottleImgNormal1 = false;
				ISrectWaterBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectQuiverImgHover1, string.Empty, guiSkin.customStyles[13]))
		{
			ISrectQuiverImgNormal1 = false;
		}
		if (!ISrectMilkBottleImgNormal1)
		{
			if (GUI.Button(rectMilkBottleImgNormal1, string.Empty, guiSkin.customStyles[14]))
			{
				ISrectMilkBottleImgNormal1 = true;
				ISrectStagImgNormal = false;
				ISrectRabbitImgNormal = false;
				ISrectQuiverImgNormal = false;
				ISrectMilkBottleImgNormal = false;
				ISrectWaterBottleImgNormal = false;
				ISrectStagImgNormal1 = false;
				ISrectRabbitImgNormal1 = false;
				ISrectQuiverImgNormal1 = false;
				ISrectWaterBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectMilkBottleImgHover1, string.Empty, guiSkin.customStyles[14]))
		{
			ISrectMilkBottleImgNormal1 = false;
		}
		if (!ISrectWaterBottleImgNormal1)
		{
			if (GUI.Button(rectWaterBottleImgNormal1, string.Empty, guiSkin.customStyles[15]))
			{
				ISrectWaterBottleImgNormal1 = true;
				ISrectStagImgNormal = false;
				ISrectRabbitImgNormal = false;
				ISrectQuiverImgNormal = false;
				ISrectMilkBottleImgNormal = false;
				ISrectWaterBottleImgNormal = false;
				ISrectStagImgNormal1 = false;
				ISrectRabbitImgNormal1 = false;
				ISrectQuiverImgNormal1 = false;
				ISrectMilkBottleImgNormal1 = false;
			}
		}
		else if (GUI.Button(rectWaterBottleImgHover1, string.Empty, guiSkin.customStyles[15]))
		{
			ISrectWaterBottleImgNormal1 = false;
		}
		// Give button, shown only while a left-panel item is selected. Because && short-circuits,
		// the button is not drawn at all when nothing on the left is selected.
		if ((ISrectStagImgNormal || ISrectRabbitImgNormal || ISrectQuiverImgNormal || ISrectMilkBottleImgNormal || ISrectWaterBottleImgNormal) && GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.4f, Screen.width * 0.125f, Screen.width * 0.065f), string.Empty, guiSkin.customStyles[17]))
		{
			if (ISrectStagImgNormal)
			{
				// A stag moves from FireButton's count to the villagers and earns one stag credit.
				// With no stags left, the click changes nothing.
				if (FireButton.noOfStags > 0)
				{
					FireButton.noOfStags--;
					noOfStagsVillagersHave++;
					tempStags++;
				}
			}
			else if (ISrectRabbitImgNormal)
			{
				// A rabbit moves to the villagers the same way and earns 1.0 rabbit credit, which
				// is enough for two bottles.
				if (FireButton.noOfRabbits > 0)
				{
					FireButton.noOfRabbits--;
					noOfRabbitsVillagersHave++;
					tempRabbits += 1f;
				}
			}
			else if (ISrectQuiverImgNormal)
			{
				if (noOfQuiverPlayer > 0)
				{
				}
			}
			else if (ISrectMilkBottleImgNormal)
			{
				if (noOfMilkBottlePlayer > 0)
				{
				}
			}
			else if (ISrectWaterBottleImgNormal && noOfWaterBottlePlayer > 0)
			{
			}
		}
		// Take button, shown only while a right-panel item is selected. It spends credit earned
		// with the give button during this visit.
		if ((ISrectStagImgNormal1 || ISrectRabbitImgNormal1 || ISrectQuiverImgNormal1 || ISrectMilkBottleImgNormal1 || ISrectWaterBottleImgNormal1) && GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.6f, Screen.width * 0.125f, Screen.width * 0.065f), string.Empty, guiSkin.customStyles[18]))
		{
			if (ISrectStagImgNormal1)
			{
				if (noOfStagsVillagersHave > 0)
				{
				}
			}
			else if (ISrectRabbitImgNormal1)
			{
				if (noOfRabbitsVillagersHave > 0)
				{
				}
			}
			else if (ISrectQuiverImgNormal1)
			{
				// A quiver costs one stag credit. For example, after giving two stags tempStags is
				// 2, so two quivers can be taken before this check fails. Taking one sets
				// FireButton.Playerhealth to 12 outright rather than adding to it.
				if (noOfQuiverVillagers > 0 && tempStags > 0)
				{
					tempStags--;
					noOfQuiverPlayer++;
					noOfQuiverVillagers--;
					FireButton.Playerhealth = 12;
				}
			}
			else if (ISrectMilkBottleImgNormal1)
			{
				// A milk bottle costs half a rabbit credit and raises GameController.MAX_HEALTH by
				// 200, capped at 1000; from 900 it becomes 1100 and is clamped back to 1000.
				// Because the check is tempRabbits > 0f, one more bottle is still allowed with 0.5
				// credit left.
				if (noOfMilkBottleVillagers > 0 && tempRabbits > 0f)
				{
					noOfMilkBottlePlayer++;
					noOfMilkBottleVillagers--;
					tempRabbits -= 0.5f;
					GameController.MAX_HEALTH += 200;
					if (GameController.MAX_HEALTH > 1000)
					{
						GameController.MAX_HEALTH = 1000;
					}
				}
			}
			else if (ISrectWaterBottleImgNormal1 && noOfWaterBottleVillagers > 0 && tempRabbits > 0f)
			{
				// Water bottles have the same price and effect as milk bottles and draw on the
				// same rabbit credit, so one rabbit buys two bottles in any mix.
				tempRabbits -= 0.5f;
				noOfWaterBottlePlayer++;
				noOfWaterBottleVillagers--;
				GameController.MAX_HEALTH += 200;
				if (GameController.MAX_HEALTH > 1000)
				{
					GameController.MAX_HEALTH = 1000;
				}
			}
		}
		if (GUI.Button(rectDone, string.Empty, guiSkin.customStyles[8]))
		{
			isBarterwindow = false;
			isBarter = false;
			// Sets the time scale back to 1 so the game runs at normal speed after the screen
			// closes.
			Time.timeScale = 1f;
			// Unspent credit is discarded here, so goods must be taken in the same visit as the
			// trade that paid for them.
			tempStags = 0;
			tempRabbits = 0f;
			// Invoke calls Reset by name after 120 seconds of scaled time, and each Done click
			// schedules another call.
			Invoke("Reset", 120f);
		}
	}

	/// <summary>
	/// Restocks only the villager items that have run out, each one on its own: quivers go to 1
	/// (below the 2 that Start sets) and bottles go back to 5. Items still in stock keep their
	/// current count, and villager stags and rabbits are not touched.
	/// </summary>
	public virtual void Reset()
	{
		if (noOfQuiverVillagers <= 0)
		{
			noOfQuiverVillagers = 1;
		}
		if (noOfMilkBottleVillagers <= 0)
		{
			noOfMilkBottleVillagers = 5;
		}
		if (noOfWaterBottleVillagers <= 0)
		{
			noOfWaterBottleVillagers = 5;
		}
	}

	public virtual void Main()
	{
	}
}
