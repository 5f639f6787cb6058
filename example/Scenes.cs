// The host's part of the engine: builds the scenes as their scene files would hold them (the
// objects, components and inspector values, with blank placeholder art) and hands them to
// Application.LoadLevel through Host.SceneBuilder.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Must run before the first Application.LoadLevel, as Program.Main does; calling it again only
	/// sets the same method once more.
	/// </summary>
	public static void Register () { Host.SceneBuilder = Build; }

	public static void Build (int level)
	{
		// Only 0 is the menu; any other number, even one past 6, goes to Level, which always
		// builds the archer and HUD but adds animals only for 2 to 6, so Build(1) gives the
		// practice scene with no animals.
		if (level == 0) Menu(); else Level(level);
	}

	// A new object with its components, at the origin of its parent.
	public static GameObject Make (string name, Transform parent, params Type[] components)
	{
		var g = new GameObject(name);
		// Only a child is moved to its parent's origin; with no parent the new object's position
		// is left as it is.
		if (parent != null) { g.transform.parent = parent; g.transform.localPosition = Vector3.zero; }
		// Components are added in the order given, so a script listed later finds the earlier ones
		// already on the object when it is added.
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	public static GameObject Make (string name, Vector3 position, Transform parent, params Type[] components)
	{
		GameObject g = Make(name, parent, components);
		// Set after parenting, so the position is relative to the parent; for a root object
		// localPosition is the world position, as with the stags' points.
		g.transform.localPosition = position;
		return g;
	}

	// The art and sound that the inspector would hold: a blank placeholder, named as the field,
	// for each texture, sound, clip and skin that is not set.
	public static T Fill<T> (T c) where T : Component
	{
		// Only public instance fields are filled; private and static fields are left as they are.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// A field already set, for example by a field initializer, is kept; callers assign
			// their own values after Fill, which replace the placeholders, as tempStandingAnim
			// does in Level.
			if (f.GetValue(c) != null) continue;
			// Types are matched exactly, so arrays of textures or sounds, and fields of any other
			// type, stay null; placeholder clips are one second long.
			if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(1, 1) { name = f.Name });
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip(f.Name));
			else if (f.FieldType == typeof(AnimationClip)) f.SetValue(c, new AnimationClip(f.Name, 1f));
			else if (f.FieldType == typeof(GUISkin)) f.SetValue(c, new GUISkin(20));
		}
		return c;
	}

	// An Animation holding clips by name, each a second long unless given as "name:length".
	public static Animation Clips (GameObject g, params string[] clips)
	{
		// An existing Animation is reused, so a second call adds to the same component; Seagull
		// adds fly and the rest to the one that Animal already filled.
		Animation a = g.GetComponent<Animation>() ?? g.AddComponent<Animation>();
		foreach (string c in clips)
		{
			string[] p = c.Split(':');
			// "death:1.5" gives a 1.5 s clip named death and "idle" a 1 s one; the length is
			// parsed with the invariant culture so the dot reads the same under any locale, text
			// after the colon that is not a number throws, and anything after a second colon is
			// ignored; since AddClip drops a state of the same name first, a repeated name keeps
			// only its last clip.
			a.AddClip(new AnimationClip(p[0], p.Length > 1 ? float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture) : 1f), p[0]);
		}
		return a;
	}

	static void ClipsOf (Animation a, Component c)
	{
		// Each set AnimationClip field is added under the clip's own name unless that name is
		// taken, so earlier clips win: Level renames prc's idle placeholder to "idle", which Clips
		// already added, so the archer keeps the state made by Clips.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(AnimationClip) && f.GetValue(c) != null && a[((AnimationClip)f.GetValue(c)).name] == null)
				a.AddClip((AnimationClip)f.GetValue(c), ((AnimationClip)f.GetValue(c)).name);
	}

	/// <summary>
	/// A root object showing a one-pixel placeholder texture, named as the object, at the given
	/// pixelInset in screen pixels; the extra components are added after the GUITexture.
	/// </summary>
	static GUITexture Gui (string name, Rect inset, params Type[] more)
	{
		GameObject g = Make(name, null, typeof(GUITexture));
		foreach (Type t in more) g.AddComponent(t);
		GUITexture tex = g.guiTexture;
		tex.texture = new Texture2D(1, 1) { name = name };
		tex.pixelInset = inset;
		return tex;
	}

	/// <summary>Scene 1 (practice) and 2 to 6 (levels 1 to 5): the archer, its HUD and the level's animals.</summary>
	public static void Level (int level)
	{
		// The archer: the player object moves and turns; its camera pivot carries the camera;
		// the archer model holds the bow, the quiver with twelve arrows and the hand.
		GameObject player = Make("Player", null, typeof(CharacterController), typeof(PlayerRelativeControl));
		// Aim, PatrolToplayer and wolfAI find the player by this tag.
		player.tag = "Player";
		GameObject pivot = Make("CameraPivot", new Vector3(0, 1.5f, 0), player.transform);
		GameObject cam = Make("Main Camera", pivot.transform, typeof(Camera), typeof(AudioSource));
		// Camera.main, which Aim uses, is the camera tagged MainCamera.
		cam.tag = "MainCamera";
		GameObject archerParent = Make("ArcherParent", player.transform);
		// Program.Shoot finds the archer by this name.
		GameObject archer = Make("ArcherPlayer", archerParent.transform);
		GameObject hand = Make("Bip01 R Hand", new Vector3(0.3f, 1.4f, 0.3f), archer.transform);
		GameObject bowHolder = Make("BowHolder", new Vector3(0.2f, 1.4f, 0.6f), archer.transform);
		GameObject bow = Make("bow", bowHolder.transform);
		GameObject str = Make("bowStringHand", bowHolder.transform, typeof(stickTo));
		// The string follows this hand whenever stickTo.disabled is false.
		str.GetComponent<stickTo>().hand = hand.transform;
		GameObject quiver = Make("quiver", new Vector3(0, 1.3f, -0.2f), archer.transform);
		var arrows = new Transform[12];
		// Twelve arrows side by side, 0.02 apart along x and tagged arrow0 to arrow11;
		// projectile.Start stores each one's local pose under the quiver, which GoBackToQuiver
		// restores.
		for (int i = 0; i < 12; i++)
		{
			GameObject arrow = Make("arrow" + i, new Vector3(0.02f * i, 0, 0), quiver.transform, typeof(projectile));
			arrow.tag = "arrow" + i;
			// Each arrow carries a close-up camera child that starts inactive.
			Make("ArrowCloseUp", arrow.transform, typeof(Camera)).SetActive(false);
			arrows[i] = arrow.transform;
		}
		GameObject sword = Make("sword", archer.transform);
		Make("RayPoint", new Vector3(0, 1.4f, 0.5f), archer.transform);
		GameObject horse = Make("Horse", new Vector3(3, 0, 0), player.transform);
		GameObject saddle = Make("horseSaddle", horse.transform, typeof(MeshRenderer));
		Make("horseSaddle", saddle.transform, typeof(MeshRenderer));
		// Builds the chain of bones under the horse, one child per name, reusing any that exist.
		Path(horse.transform, "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
		GameObject feet = Make("Feet", archer.transform);
		Path(feet.transform, "LeftFoot");
		Path(feet.transform, "RightFoot");

		// At 1280 by 720 the move stick covers x 0 to 384 and y 0 to 360, and the rotate stick x
		// 448 to 960 and y 36 to 396.
		GUITexture move = Gui("MoveJoystick", new Rect(0, 0, Screen.width * 0.3f, Screen.height * 0.5f), typeof(Joystick));
		GUITexture turn = Gui("RotateJoystick", new Rect(Screen.width * 0.35f, Screen.height * 0.05f, Screen.width * 0.4f, Screen.height * 0.5f), typeof(Joystick));
		GameObject round = Make("roundTex", null, typeof(GUITexture));
		GUITexture fire = Gui("FireButton", new Rect(0, 0, 100, 100), typeof(FireButton), typeof(AudioSource));
		GameObject flash = Make("muzzelFlash", null);

		// Fill runs before the assignments below, which then replace the placeholders in the
		// fields they set.
		var prc = Fill(player.GetComponent<PlayerRelativeControl>());
		prc.moveJoystick = move.GetComponent<Joystick>();
		prc.rotateJoystick = turn.GetComponent<Joystick>();
		prc.Fire_Button = fire.GetComponent<FireButton>();
		prc.cameraPivot = pivot.transform;
		prc.cameraPivotParent = archerParent.transform;
		prc.archer = archer.transform;
		prc.mainCamera = cam;
		prc.sword = sword; prc.bow = bow; prc.quiver = quiver;
		prc.horse = horse.transform;
		prc.forwardSpeed = 4; prc.backwardSpeed = 3; prc.sidestepSpeed = 3;
		// This needs the placeholder clip that Fill put in idlePlayerAnim, or it throws; renamed
		// idle, it is skipped by ClipsOf, since Clips already made an idle state.
		prc.idlePlayerAnim.name = "idle";

		var fb = Fill(fire.GetComponent<FireButton>());
		// Replaces Fill's placeholder with a two-second clip named shoot; Program.Shoot waits
		// until the archer plays shoot at speed zero before tapping fire.
		fb.tempStandingAnim = new AnimationClip("shoot", 2f);
		fb.arrows = arrows;
		fb.quiver = quiver.transform; fb.rightHand = hand.transform; fb.bow = bow.transform; fb.sword = sword.transform;
		fb.archer = archer.transform; fb.horse = horse.transform;
		fb.MainCamera = cam; fb.touchpad = turn.gameObject; fb.joystick = move.gameObject; fb.muzzelFlash = flash;
		fb.prefebBlood = Host.Prefab(Make("Blood", null));
		fb.zoomScript = cam.AddComponent<ZoomCamera>();

		// The archer's states: die1, die2 and idle at one second, then prc's clips, then fb's,
		// each skipped where the name is taken, so on a shared name prc's clip wins over fb's.
		Animation anim = Clips(archer, "die1", "die2", "idle");
		ClipsOf(anim, prc);
		ClipsOf(anim, fb);
		fb.animcheck = anim;
		// With no names Clips only adds an empty Animation to the saddle, which then gets the same
		// clips from prc and fb.
		Animation saddleAnim = Clips(saddle);
		ClipsOf(saddleAnim, prc);
		ClipsOf(saddleAnim, fb);

		// The HUD: the level's intro overlays, the grey screen and the controller of the screens.
		GameObject gc = Make("GameController", null, typeof(GameController), typeof(AudioSource));
		var g = Fill(gc.GetComponent<GameController>());
		g.Player = player.transform;
		g.oneText = Gui("Intro1", new Rect(0, 0, Screen.width, Screen.height));
		g.twoText = Gui("Intro2", new Rect(0, 0, Screen.width, Screen.height));
		g.threeText = Gui("Intro3", new Rect(0, 0, Screen.width, Screen.height));
		g.fourText = Gui("Intro4", new Rect(0, 0, Screen.width, Screen.height));
		g.fiveText = Gui("Intro5", new Rect(0, 0, Screen.width, Screen.height));
		g.texBGGray = Gui("GrayScreen", new Rect(0, 0, Screen.width, Screen.height));
		// The grey screen starts hidden, as do the ragdoll and the barter camera below.
		g.texBGGray.enabled = false;
		g.joystick = move.gameObject; g.touchpad = turn.gameObject; g.roundTex = round; g.fireButton = fire.gameObject;
		g.playerRagdoll = Make("PlayerRagdoll", null);
		g.playerRagdoll.SetActive(false);
		g.BarterCam = Make("BarterCam", null, typeof(Camera));
		g.BarterCam.SetActive(false);

		// Scene numbers are one above the game's levels: scenes 2 and 3 get stags, 4 snow, 5
		// seagulls, 6 survival, and scene 1 none.
		if (level == 2 || level == 3) Stags();
		if (level == 4) Snow();
		if (level == 5) Seagulls();
		if (level == 6) Survival();
	}

	// Sets each Transform field named in turn to a new point, in a row ahead of the archer.
	static void Points (Component c, params string[] names)
	{
		// Each name is both the field and the new root object's name; the i-th goes to x = -15 +
		// 3i at z 20, so twelve names run from x -15 to 18. A name that is not a public field
		// gives a null FieldInfo and throws.
		for (int i = 0; i < names.Length; i++)
			c.GetType().GetField(names[i]).SetValue(c, Make(names[i], new Vector3(-15 + 3 * i, 0, 20), null).transform);
	}

	static void Prefabs (Component c, Func<string, GameObject> make, params string[] fieldsAndNames)
	{
		foreach (string fn in fieldsAndNames)
		{
			string[] p = fn.Split('=');
			// Each entry is field=name and make receives the part after '=': wolf1=STANDARD_WOLF1
			// sets wolf1 to Animal("STANDARD_WOLF1", "Wolf"); an entry with no '=' throws on p[1].
			c.GetType().GetField(p[0]).SetValue(c, make(p[1]));
		}
	}

	// Level 3, snow: wolves, bears and quivers at their points.
	static void Snow ()
	{
		var s = Make("SnowLevel", null, typeof(snowLevelControl)).GetComponent<snowLevelControl>();
		Points(s, "wolf1T", "wolf2T", "wolf3T", "wolf4T", "wolf5T", "wolf6T", "wolf11T", "bear11T", "quiver11T", "wolf22T", "bear22T", "quiver22T");
		Prefabs(s, n => Animal(n, "Wolf"), "wolf1=STANDARD_WOLF1", "wolf2=STANDARD_WOLF2", "wolf3=STANDARD_WOLF3", "wolf4=STANDARD_WOLF4", "wolf5=STANDARD_WOLF5", "wolf6=STANDARD_WOLF6", "wolf11=STANDARD_WOLF7");
		Prefabs(s, n => Animal(n, "Bear"), "bear11=BEAR1", "bear22=BEAR2");
		s.quiver11 = Quiver();
		// The dog that the archer has to find, some way ahead of the start.
		Make("Dog", new Vector3(0, 0, 12), null, typeof(dogFindScript));
	}

	public static GameObject Quiver ()
	{
		GameObject q = Make("QuiverPickup", null, typeof(BoxCollider), typeof(quiverScript));
		q.tag = "Quiver";
		q.GetComponent<BoxCollider>().isTrigger = true;
		q.GetComponent<quiverScript>().particleEffect = Host.Prefab(Make("Sparkle", null));
		return Host.Prefab(q);
	}

	// Level 4: six seagulls that patrol, flee and come back after their death.
	static void Seagulls ()
	{
		var c = Make("SeagullController", null, typeof(newControllerSeagull)).GetComponent<newControllerSeagull>();
		Points(c, "seagull1T", "seagull2T", "seagull3T", "seagull4T", "start1T", "start2T", "start3T", "start4T", "start5T", "start6T");
		// All six seagulls share this path of two waypoints 20 apart at z 40, so PatrolBehavior
		// sends them back and forth between them.
		GameObject path = Make("SeagullWaypoints", new Vector3(0, 0, 40), null);
		Make("wp1", new Vector3(-10, 0, 0), path.transform);
		Make("wp2", new Vector3(10, 0, 0), path.transform);
		Prefabs(c, n => Seagull(n, path.transform), "seagull1=SEAGULL1", "seagull2=SEAGULL2", "seagull3=SEAGULL3", "seagull4=SEAGULL4", "seagull5=SEAGULL5", "seagull6=SEAGULL6");
	}

	public static GameObject Seagull (string name, Transform waypoints)
	{
		GameObject g = Animal(name, "Seagull", typeof(PatrolBehavior), typeof(MoveAwaySeagul), typeof(PatrolMoveToggle));
		// Added to the Animation that Animal filled: fly, a two-second inAirDeathGoToFall and
		// idle2.
		Clips(g, "fly", "inAirDeathGoToFall:2", "idle2");
		g.GetComponent<PatrolBehavior>().waypoints = waypoints;
		// The three scripts are linked so that MoveAwaySeagul and PatrolMoveToggle both work on
		// this seagull's own PatrolBehavior.
		g.GetComponent<MoveAwaySeagul>().patrolB = g.GetComponent<PatrolBehavior>();
		g.GetComponent<PatrolMoveToggle>().patrolB = g.GetComponent<PatrolBehavior>();
		g.GetComponent<PatrolMoveToggle>().moveSeagull = g.GetComponent<MoveAwaySeagul>();
		return g;
	}

	// Level 5, survival: stags, rabbits and wolves that come back after their death.
	static void Survival ()
	{
		var c = Make("LevelFive", null, typeof(levelFiveController)).GetComponent<levelFiveController>();
		Points(c, "Point1", "Point2", "Point3", "Point4", "Point5", "Point6", "Point7", "Point8", "Point9", "Point10", "Point11", "Point12");
		// The three stags get the tags Stag1 to Stag3 and no scripts.
		c.Stag1 = Animal("StagPrefab6", "Stag1"); c.Stag2 = Animal("StagPrefab7", "Stag2"); c.Stag3 = Animal("StagPrefab8", "Stag3");
		Prefabs(c, n => Animal(n, "Rabbit"), "rabbit1=RABBIT3", "rabbit2=RABBIT4", "rabbit3=RABBIT5", "rabbit4=RABBIT6", "rabbit5=RABBIT7");
		Prefabs(c, n => Animal(n, "Wolf"), "wolf1=STANDARD_WOLF4", "wolf2=STANDARD_WOLF5", "wolf3=STANDARD_WOLF6", "wolf4=STANDARD_WOLF7");

		// The barter screens: Barter opens from GameController's button, the others by their flags.
		GameController g = GameObject.Find("GameController").GetComponent<GameController>();
		// The lookup above needs the GameController that Level made before calling Survival; in
		// any other order it finds nothing.
		Fill(Make("Barter", null, typeof(Barter)).GetComponent<Barter>()).gameController = g;
		var nb = Fill(Make("newBarter", null, typeof(newBarter)).GetComponent<newBarter>());
		nb.gameController = g;
		// slot counts the matched fields in the order GetFields gives them, across both columns:
		// slot 4 gets x = 0.1 of the width + 110 and y 400, and slot 6 goes back to x + 0 and y
		// 250.
		int slot = 0;
		foreach (FieldInfo f in typeof(newBarter).GetFields())
			if (f.FieldType == typeof(Rect) && (f.Name.EndsWith("Normal") || f.Name.EndsWith("Normal1")))
			{
				// The column is 65% of the width for names ending in 1, else 10%, plus 110 per
				// place in a row of three; rows of three alternate between y 250 and 400.
				float x = Screen.width * (f.Name.EndsWith("1") ? 0.65f : 0.1f) + 110 * (slot % 3);
				f.SetValue(nb, new Rect(x, 250 + 150 * (slot / 3 % 2), 90, 90));
				// The matching Hover field (xNormal1 pairs with xHover1) gets the same rect grown
				// by 10 on each side; a missing Hover field throws.
				typeof(newBarter).GetField(f.Name.Replace("Normal", "Hover")).SetValue(nb, new Rect(x - 10, 240 + 150 * (slot / 3 % 2), 110, 110));
				slot++;
			}
		var th = Fill(Make("TouchHandler", null, typeof(TouchHandler)).GetComponent<TouchHandler>());
		// Every Rect[] field gets ten slots: the 60% column for names ending in 1, else 10%, and y
		// 200, 300, 400 or 500 by the first of Stag, Rabbit, Quiver and Water found in the name,
		// else 600.
		foreach (FieldInfo f in typeof(TouchHandler).GetFields())
			if (f.FieldType == typeof(Rect[]))
				f.SetValue(th, Slots(f.Name.EndsWith("1") ? 0.6f : 0.1f,
					f.Name.Contains("Stag") ? 200 : f.Name.Contains("Rabbit") ? 300 : f.Name.Contains("Quiver") ? 400 : f.Name.Contains("Water") ? 500 : 600));
		var thn = Fill(Make("TouchHandlerNew", null, typeof(TouchHandlerNew)).GetComponent<TouchHandlerNew>());
		thn.rectStagImg = Slots(0.1f, 200);
		thn.rectStagImg1 = Slots(0.6f, 200);
	}

	// Ten icon slots in a row at a share of the screen's width, each a little right of the last.
	static Rect[] Slots (float x, float y)
	{
		var r = new Rect[10];
		// Each slot is 60 by 60 and only 12 pixels right of the last, so neighbours overlap by 48;
		// at 1280 wide and x 0.1 the first starts at 128 and the tenth at 236. y is used as given,
		// in pixels.
		for (int i = 0; i < 10; i++) r[i] = new Rect(Screen.width * x + 12 * i, y, 60, 60);
		return r;
	}

	// The bones of a rig: each name of the path under the last, made where missing.
	public static Transform Path (Transform root, string path)
	{
		// Find reuses a bone that exists, so paths with a shared start share those bones, as
		// Stag's two paths do up to STAG_ Spine; the last bone is returned.
		foreach (string n in path.Split('/')) root = root.Find(n) ?? Make(n, root).transform;
		return root;
	}

	// An animal as its prefab holds it: tag, collider, clips and scripts.
	public static GameObject Animal (string name, string tag, params Type[] scripts)
	{
		GameObject a = Make(name, null, typeof(CharacterController));
		a.tag = tag;
		var cc = a.GetComponent<CharacterController>();
		// A capsule 3 tall with radius 1, centred 1.5 up, so it spans y 0 to 3 above the animal's
		// origin.
		cc.height = 3; cc.radius = 1; cc.center = new Vector3(0, 1.5f, 0);
		// Every animal gets idle1, walk, run and idle at one second and death at 1.5 s; the
		// scripts are added after the Animation exists.
		Clips(a, "idle1", "walk", "run", "death:1.5", "idle");
		foreach (Type t in scripts) a.AddComponent(t);
		return Host.Prefab(a);
	}

	public static GameObject Stag (int slot, Transform waypoints)
	{
		// slot 3 gives the type hitMoveDestIns3 from Assembly-CSharp; Type.GetType returns null
		// when no such type is found.
		Type flee = Type.GetType("hitMoveDestIns" + slot + ", Assembly-CSharp");
		GameObject s = Animal("StagPrefab" + slot, "Stag" + slot, typeof(PatrolBehaviornew), typeof(moveaway), flee);
		s.GetComponent<PatrolBehaviornew>().waypoints = waypoints;
		// 0.5 units per second instead of PatrolBehavior's default of 2.
		s.GetComponent<PatrolBehaviornew>().speed = 0.5f;
		s.GetComponent<moveaway>().patrolB = s.GetComponent<PatrolBehaviornew>();
		Path(s.transform, "STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ L Thigh/STAG_ L Calf/STAG_ L HorseLink/STAG_ L Foot");
		Path(s.transform, "STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ Spine1/STAG_ Neck/STAG_ L Clavicle/STAG_ L UpperArm/STAG_ L Forearm/STAG_ L Hand");
		return s;
	}

	// Levels 1 and 2: newController spawns two rabbits and five stags at their points; the
	// boundary removes a fleeing stag.
	static void Stags ()
	{
		GameObject c = Make("Controller", null, typeof(newController), typeof(destroyAnimals));
		var n = c.GetComponent<newController>();
		var points = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			float angle = (i - 2) * 30f;
			// The five points lie on an arc of radius 14 around the origin at -60, -30, 0, 30 and
			// 60 degrees: i = 0 turns (0, 0, 14) by -60 degrees to about (-12.1, 0, 7).
			points[i] = Make("stag" + (i + 1) + "T", Quaternion.Euler(0, angle, 0) * new Vector3(0, 0, 14), null).transform;
		}
		n.stag1T = points[0]; n.stag2T = points[1]; n.stag3T = points[2]; n.stag4T = points[3]; n.stag5T = points[4];
		// All five stags share two waypoints 40 apart at z 30 and walk between them.
		GameObject path = Make("Waypoints", new Vector3(0, 0, 30), null);
		Make("wp1", new Vector3(-20, 0, 0), path.transform);
		Make("wp2", new Vector3(20, 0, 0), path.transform);
		n.stag1 = Stag(1, path.transform); n.stag2 = Stag(2, path.transform); n.stag3 = Stag(3, path.transform);
		n.stag4 = Stag(4, path.transform); n.stag5 = Stag(5, path.transform);
		n.rabbit1 = Animal("RABBIT1", "RABBIT1");
		n.rabbit2 = Animal("RABBIT2", "RABBIT2");
		GameObject boundary = Make("Boundary", new Vector3(-30, 0, 0), null, typeof(BoxCollider), typeof(destroyAnimals));
		// A wall 2 wide, 10 tall and 200 long along z, centred at x -30.
		boundary.GetComponent<BoxCollider>().size = new Vector3(2, 10, 200);
	}

	/// <summary>Scene 0, the main menu.</summary>
	public static void Menu ()
	{
		GameObject m = Make("MainMenu", null, typeof(MainMenu), typeof(AudioSource));
		var menu = Fill(m.GetComponent<MainMenu>());
		GameObject cam = Make("Main Camera", null, typeof(Camera));
		cam.tag = "MainCamera";
		menu.staticCAM = cam;
		GameObject[] cams = new GameObject[5];
		// Five level-preview cameras, LS1CAM to LS5CAM, all start inactive.
		for (int i = 0; i < 5; i++) { cams[i] = Make("LS" + (i + 1) + "CAM", null, typeof(Camera)); cams[i].SetActive(false); }
		menu.LS1CAM = cams[0]; menu.LS2CAM = cams[1]; menu.LS3CAM = cams[2]; menu.LS4CAM = cams[3]; menu.LS5CAM = cams[4];
		Make("Ads", null, typeof(adsInitialize), typeof(DelayedAdsStarter));

		// The live background: the title and dust, the ambience, and an enemy archer shooting the
		// stags that stand in a row before it.
		GameObject live = Make("LiveMenu", null, typeof(liveMenuController), typeof(liveMenuGUI), typeof(AudioSource));
		var lc = Fill(live.GetComponent<liveMenuController>());
		lc.title = Make("Title", null);
		lc.title.SetActive(false);
		lc.dirt = Host.Prefab(Make("Dust", null));
		lc.dirtpos = Make("DustPoint", new Vector3(0, 0, 20), null);
		Fill(live.GetComponent<liveMenuGUI>());
		var stags = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			Type patrol = i < 2 ? typeof(PatrolBehaviornew) : typeof(PatrolBehaviornewlivemenu);
			// Stags 0 and 1 get PatrolBehaviornew and the tags "1" and "2"; the other three get
			// PatrolBehaviornewlivemenu and stay Untagged.
			GameObject prefab = Animal("StagPrefab" + i, i < 2 ? (i + 1).ToString() : "Untagged", patrol);
			prefab.GetComponent<PatrolBehavior>().waypoints = Make("Stand" + i, new Vector3(0, 0, 20 + 3 * i), null).transform;
			// The only waypoint, spot, is at the stand, where the stag is placed: PatrolBehavior
			// finds it within reachDistance, takes (0 + 1) % 1 = 0 as its next waypoint and
			// returns, so the stag stands still.
			Make("spot", prefab.GetComponent<PatrolBehavior>().waypoints);
			// GetComponent<PatrolBehavior> finds either subclass; only stags 2 to 4 keep it
			// enabled, set on the prefab before it is copied.
			prefab.GetComponent<PatrolBehavior>().enabled = i >= 2;
			stags[i] = ((GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 20 + 3 * i), Quaternion.identity)).transform;
		}
		GameObject archer = Make("EnemyArcher", null, typeof(MenuArcherEnemyAI), typeof(AudioSource));
		var ai = Fill(archer.GetComponent<MenuArcherEnemyAI>());
		GameObject model = Make("EnemyModel", archer.transform);
		Clips(model, "fallBack", "fallToFace", "hit1");
		ClipsOf(model.GetComponent<Animation>(), ai);
		ai.model = model.transform;
		// The archer's target is the last stag, at z 32.
		ai.player = stags[4];
		ai.arrows = new Transform[0];
		ai.arrowEnemyhand = Make("HandArrow", archer.transform, typeof(MeshRenderer));
		ai.arrowEnemy = Make("ReleasePoint", new Vector3(0, 1.5f, 1), archer.transform);
		ai.arrowEnemy.transform.localEulerAngles = new Vector3(0, 90, 0);
		GameObject arrow = Make("EnemyArrow", null, typeof(BoxCollider), typeof(Rigidbody), typeof(MeshRenderer), typeof(AudioSource), typeof(EnemyProjectile));
		arrow.GetComponent<BoxCollider>().enabled = false;
		var ep = Fill(arrow.GetComponent<EnemyProjectile>());
		ep.bloodPrefab = Host.Prefab(Make("Blood", null));
		ai.arrowEnemyPrefab = Host.Prefab(arrow);
		ai.mycamera = Make("EnemyCamera", null, typeof(Camera));
		ai.mycamera.SetActive(false);
		ai.fireButton = Make("MenuFireButton", null);
		ai.mainCamera = cam;
	}

	/// <summary>Turns the player until the bow's aim ray points at the target, as the rotate stick would.</summary>
	public static void Aim (Transform target)
	{
		// Needs a level scene: the menu has no object tagged Player.
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		// Each pass reads the aim ray again, so later passes correct what a turn changes in the
		// ray's origin.
		for (int i = 0; i < 4; i++)
		{
			Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.46666f, 0.505f, 0));
			Vector3 to = target.position + Vector3.up * 1.5f - ray.origin;
			// Both yaws are measured by Atan2(x, z) from +z towards +x, the wanted one from the
			// ray's origin to a point 1.5 above the target; a target due right of a forward ray
			// gives 90 - 0 = 90.
			float want = Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg, have = Mathf.Atan2(ray.direction.x, ray.direction.z) * Mathf.Rad2Deg;
			// The difference is not wrapped: 170 - (-170) turns 340 degrees, which ends on the
			// same heading as -20.
			player.Rotate(0, want - have, 0, Space.World);
		}
	}
}
