using System.Reflection;
using UnityEngine;
using Xunit;

public class AmbienceTests : Play
{
	/// <summary>
	/// Loads scene 0 and steps one frame, so the loaded objects have had their first frame before a
	/// test looks at them.
	/// </summary>
	static void OpenMenu ()
	{
		Application.LoadLevel(0);
		Host.Step(1);
	}

	[Fact]
	public void AdsStartWithTheirIdsAndShowTheInterstitialOnTheFirstStartOnly ()
	{
		// Sets the private static flag once on adsInitialize to true through reflection before the
		// menu loads, since static fields keep whatever earlier tests left in them.
		typeof(adsInitialize).GetField("once", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		DelayedAdsStarter.aikDafa = true;
		OpenMenu();
		AdsManager ads = AdsManager.SharedObject();
		// On the first load the first three calls must come in exactly this order. After the list
		// is cleared, 1.1 seconds more must bring exactly one more banner and interstitial.
		Assert.Equal(new[] { "Initialize", "ShowBanner", "ShowAdmobInterstitial" }, AdsManager.calls.GetRange(0, 3));
		Assert.Equal("YOUR_ADMOB_BANNER_ID", ads.admobBannerID);
		Assert.True(ads.showBannerAtTop);
		AdsManager.calls.Clear();
		Host.Run(1.1f);
		Assert.Equal(new[] { "ShowBanner", "ShowAdmobInterstitial" }, AdsManager.calls);
		AdsManager.calls.Clear();
		// A second load in the same run must not bring the interstitial back, while the banner is
		// still shown twice within 1.1 seconds.
		OpenMenu();
		Host.Run(1.1f);
		Assert.DoesNotContain("ShowAdmobInterstitial", AdsManager.calls);
		Assert.Equal(2, AdsManager.calls.FindAll(c => c == "ShowBanner").Count);
	}

	[Fact]
	public void LiveMenuShowsTitleThenDustPatrolsAndFallSound ()
	{
		PlayerPrefs.SetString("MusicOn", "True");
		OpenMenu();
		GameObject title = Find<Transform>("LiveMenu").GetComponent<liveMenuController>().title;
		// The title is still off 3.4 seconds in and on by 3.6 seconds, when the first patrol has
		// not started yet. By 4.3 seconds dust has been spawned, both patrols run and the fall
		// sound has played.
		Host.Run(3.4f);
		Assert.False(title.activeSelf);
		Host.Run(0.2f);
		Assert.True(title.activeSelf && liveMenuController.isTitle);
		Assert.False(GameObject.FindGameObjectWithTag("1").GetComponent<PatrolBehaviornew>().enabled);
		Host.Run(0.7f);
		Assert.NotNull(GameObject.Find("Dust(Clone)"));
		Assert.True(GameObject.FindGameObjectWithTag("1").GetComponent<PatrolBehaviornew>().enabled);
		Assert.True(GameObject.FindGameObjectWithTag("2").GetComponent<PatrolBehaviornew>().enabled);
		Assert.Contains("fallsound", AudioSource.played);
	}

	[Fact]
	public void AmbientSoundRingsGoRoundEverySixToEightSecondsAndFollowMusicOn ()
	{
		PlayerPrefs.SetString("MusicOn", "True");
		GameObject g = Scenes.Make("Ambience", null, typeof(liveMenuGUI), typeof(AudioSource));
		Scenes.Fill(g.GetComponent<liveMenuGUI>());
		GameObject h = Scenes.Make("Ambience2", null, typeof(Sounds), typeof(AudioSource));
		Scenes.Fill(h.GetComponent<Sounds>());
		Host.Step(1);
		// The first frame starts each ambient sound once, in this exact order, because
		// Assert.Equal compares the whole list.
		Assert.Equal(new[] { "windaudio", "WolfAudio", "bearAudio", "airSound", "DeerSound", "birdsSound" }, AudioSource.played);
		AudioSource.played.Clear();
		// Nothing plays again up to 5.9 seconds, but by 8.1 seconds the next ring has begun. The
		// 32 seconds after that reach the later sounds and at least three wind plays in all.
		Host.Run(5.9f);
		Assert.Empty(AudioSource.played);
		Host.Run(2.2f);
		Assert.Contains("birdsaudio", AudioSource.played);
		Assert.Contains("RabbitSound", AudioSource.played);
		Host.Run(32f);
		Assert.Contains("lionAudio", AudioSource.played);
		Assert.Contains("bird2Sound", AudioSource.played);
		Assert.True(AudioSource.played.FindAll(c => c == "windaudio").Count >= 3);
		// Turning MusicOn off must take effect within one frame, disabling both sources, after
		// which nine seconds stay silent.
		PlayerPrefs.SetString("MusicOn", "False");
		Host.Step(1);
		Assert.False(g.audio.enabled || h.audio.enabled);
		AudioSource.played.Clear();
		Host.Run(9f);
		Assert.Empty(AudioSource.played);
	}

	[Fact]
	public void MenuArcherShootsTheStagsUntilTheLastLocksItWithTheEnemyCameraFromThreeToElevenSeconds ()
	{
		OpenMenu();
		// Only StagPrefab2 and StagPrefab3 are left as targets; stag keeps a reference so it can
		// be checked after it is destroyed.
		GameObject stag = GameObject.Find("StagPrefab2(Clone)");
		Object.Destroy(GameObject.Find("StagPrefab0(Clone)"));
		Object.Destroy(GameObject.Find("StagPrefab1(Clone)"));
		Host.Run(1.2f);
		GameObject arrow = GameObject.Find("EnemyArrow(Clone)");
		Assert.NotNull(arrow);
		Vector3 at = arrow.transform.position;
		Host.Step(6);
		// The expected 27 * 6 / 60 = 2.7 reads as 27 units a second over six frames of a sixtieth
		// of a second each, compared to one decimal place.
		Assert.Equal(27f * 6 / 60, arrow.transform.position.z - at.z, 1);
		Host.Run(0.6f);
		Assert.True(stag.animation.IsPlaying("death"));
		Assert.False(stag.GetComponent<PatrolBehaviornewlivemenu>().enabled);
		Assert.NotNull(GameObject.Find("Blood(Clone)"));
		Host.Run(1.3f);
		Assert.True(GameObject.Find("EnemyCamera").activeSelf);
		Assert.Null(GameObject.Find("Main Camera"));
		Assert.Null(GameObject.Find("MenuFireButton"));
		Host.Run(2.8f);
		// This holds once the object is destroyed, because Object's == counts a destroyed object
		// as null even though the reference is still set.
		Assert.True(stag == null);
		Object.Destroy(GameObject.Find("StagPrefab3(Clone)"));
		Host.Run(3f);
		Assert.True(MenuArcherEnemyAI.lockVar);
		Host.Run(1f);
		Assert.True(GameObject.Find("EnemyModel").animation.IsPlaying("idleAnim"));
		Host.Run(3f);
		Assert.Null(GameObject.Find("EnemyCamera"));
		Assert.NotNull(GameObject.Find("Main Camera"));
	}

	[Fact]
	public void EnemyArrowHitsTheSurvivalStagOnceWithOneBlood ()
	{
		PlayerPrefs.SetString("MusicOn", "True");
		GameObject stag = Scenes.Make("StagPrefab6", new Vector3(-15, 0, 0), null, typeof(BoxCollider));
		Scenes.Clips(stag, "idle1", "death");
		GameObject arrow = Scenes.Make("EnemyArrow", null, typeof(BoxCollider), typeof(Rigidbody), typeof(MeshRenderer), typeof(AudioSource), typeof(EnemyProjectile));
		// With its own collider disabled, the arrow takes no part in Physics.Step overlaps, so any
		// hit must be found by the projectile's code.
		arrow.GetComponent<BoxCollider>().enabled = false;
		var ep = Scenes.Fill(arrow.GetComponent<EnemyProjectile>());
		ep.bloodPrefab = Host.Prefab(Scenes.Make("Blood", null));
		ep.bloodPrefab.tag = "Blood";
		int hits = EnemyProjectile.stagsHit;
		Host.Run(1f);
		Assert.True(stag.animation.IsPlaying("death"));
		Assert.Equal(hits + 1, EnemyProjectile.stagsHit);
		// Assert.Single makes sure the hit spawns blood once, not once per frame.
		Assert.Single(GameObject.FindGameObjectsWithTag("Blood"));
	}

	[Fact]
	public void BannerOutlivesTheLoadOfTheNextScene ()
	{
		GameObject banner = Scenes.Make("Banner", null);
		// The dont component on a second object holds the banner, and after the next OpenMenu load
		// the banner must still be found by name.
		Scenes.Make("KeepBanner", null, typeof(dont)).GetComponent<dont>().banner = banner;
		Host.Step(1);
		OpenMenu();
		Assert.NotNull(GameObject.Find("Banner"));
	}

	[Fact]
	public void IdleLoopsCycleTheirClipsAndSounds ()
	{
		GameObject bear = Scenes.Make("Bear", null, typeof(beari));
		Scenes.Clips(bear, "4LegsRoar", "2LegsRoar", "idle1");
		GameObject boar = Scenes.Make("Boar", null, typeof(boari));
		Scenes.Clips(boar, "idle1", "attack3");
		GameObject lion = Scenes.Make("Lion", null, typeof(lioni), typeof(AudioSource));
		Scenes.Clips(lion, "idle", "roar");
		lion.GetComponent<lioni>().roarsound = new AudioClip("roar");
		GameObject elephant = Scenes.Make("Elephant", null, typeof(Elephanti), typeof(AudioSource));
		Scenes.Clips(elephant, "idleLookAround", "TuskComboAttack");
		elephant.GetComponent<Elephanti>().Elesound = new AudioClip("trumpet");
		GameObject stag = Scenes.Make("Stag", null, typeof(stagi), typeof(AudioSource));
		Scenes.Clips(stag, "idle1", "hornAttack1");
		// Each clip is put to Loop so it keeps playing until a script switches it. The checks at
		// 1, 3, 5, 6.5 and 8.5 seconds therefore see only the scripts' own changes.
		foreach (AnimationState s in bear.animation) s.wrapMode = WrapMode.Loop;
		foreach (Animation a in new[] { boar.animation, lion.animation, elephant.animation, stag.animation })
			foreach (AnimationState s in a) s.wrapMode = WrapMode.Loop;
		Host.Run(1f);
		Assert.True(bear.animation.IsPlaying("4LegsRoar") && boar.animation.IsPlaying("idle1") && lion.animation.IsPlaying("idle") && elephant.animation.IsPlaying("idleLookAround") && stag.animation.IsPlaying("idle1"));
		Assert.Contains("trumpet", AudioSource.played);
		Host.Run(2f);
		// The stag's source is off at 3 seconds and must be back on by 8.5 seconds.
		Assert.False(stag.audio.enabled);
		Host.Run(2f);
		Assert.True(bear.animation.IsPlaying("2LegsRoar") && boar.animation.IsPlaying("attack3") && lion.animation.IsPlaying("roar") && stag.animation.IsPlaying("hornAttack1"));
		Assert.Contains("roar", AudioSource.played);
		Host.Run(1.5f);
		Assert.True(elephant.animation.IsPlaying("TuskComboAttack") && lion.animation.IsPlaying("idle"));
		Host.Run(2f);
		Assert.True(bear.animation.IsPlaying("idle1") && boar.animation.IsPlaying("idle1") && stag.animation.IsPlaying("idle1") && stag.audio.enabled);
		Assert.True(elephant.animation.IsPlaying("idleLookAround"));
	}

	[Fact]
	public void SeagullSplashesWhileIdle2AndSeagullControllerKeepsItsFlag ()
	{
		GameObject gull = Scenes.Make("Gull", null, typeof(waterSplashSeagull));
		Scenes.Clips(gull, "idle2:5", "fly");
		var splash = gull.GetComponent<waterSplashSeagull>();
		splash.waterSplash = Host.Prefab(Scenes.Make("Splash", null));
		splash.waterSplash.tag = "Splash";
		var controller = Scenes.Make("Controller", null, typeof(SeagullController)).GetComponent<SeagullController>();
		controller.israbbit = false;
		// Five frames are enough for SeagullController to set israbbit, and no splash may exist
		// before idle2 plays.
		Host.Step(5);
		Assert.True(controller.israbbit);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Splash"));
		gull.animation.Play("idle2");
		Host.Step(10);
		// Ten frames of idle2 give ten splashes, one per frame, and 2.05 seconds after switching
		// to fly none of them is left.
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("Splash").Length);
		gull.animation.Play("fly", PlayMode.StopAll);
		Host.Run(2.05f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Splash"));
	}

	[Fact]
	public void ScrollViewHoldsFourImageButtonsAndScrollsOverItsContent ()
	{
		var view = Scenes.Fill(Scenes.Make("Scroll", null, typeof(scrollview)).GetComponent<scrollview>());
		Host.Step(1);
		// The first frame draws the 400 by 400 view and four 100-pixel buttons stacked at y 0,
		// 100, 200 and 300.
		Assert.Equal(new[] { "ScrollView (0.0, 0.0) (0, 0, 400, 400)", "Button image1 (0, 0, 100, 100)", "Button image2 (0, 100, 100, 100)", "Button image3 (0, 200, 100, 100)", "Button image4 (0, 300, 100, 100)" }, GUI.drawn);
		for (int drag = 0; drag < 2; drag++)
		{
			// Input counts y from the screen's bottom, so Screen.height - 390 is 390 pixels from
			// the top. Each drag moves the held button up from 390 to 10, then releases it in a
			// third frame. After two drags scrollPosition.y is 400, so image4 at 300 is drawn at
			// 300 - 400 = -100.
			Input.SetMouse(new Vector3(200, Screen.height - 390, 0), true);
			Host.Step(1);
			Input.SetMouse(new Vector3(200, Screen.height - 10, 0), true);
			Host.Step(1);
			Input.SetMouse(Input.mousePosition, false);
			Host.Step(1);
		}
		Assert.Equal(new Vector2(0, 400), view.scrollPosition);
		Assert.Contains("Button image4 (0, -100, 100, 100)", GUI.drawn);
	}
}
