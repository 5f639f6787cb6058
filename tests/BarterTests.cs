using UnityEngine;
using Xunit;

public class BarterTests : Play
{
	// The archer walks (a touch held on the move stick), so it does not stand drawing the bow.
	static void Walk () { Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(100, 100), phase = TouchPhase.Stationary }); }

	// A press at one GUI point, a drag in short steps and a release at another.
	static void Drag (Vector2 from, Vector2 to)
	{
		Input.SetMouse(new Vector3(from.x, Screen.height - from.y, 0), true);
		Host.Step(1);
		for (float t = 0; t <= 1; t += 0.02f)
		{
			Vector2 p = from + (to - from) * t;
			Input.SetMouse(new Vector3(p.x, Screen.height - p.y, 0), true);
			Host.Step(1);
		}
		Input.SetMouse(new Vector3(to.x, Screen.height - to.y, 0), false);
		Host.Step(2);
	}

	static Rect Give { get { return new Rect(Screen.width * 0.44f, Screen.height * 0.4f, Screen.width * 0.125f, Screen.width * 0.065f); } }
	static Rect Take { get { return new Rect(Screen.width * 0.44f, Screen.height * 0.6f, Screen.width * 0.125f, Screen.width * 0.065f); } }

	[Fact]
	public void LevelFiveHudDrainsThirstGreysTheScreenAndKillsTheArcherAtZero ()
	{
		Walk();
		StartLevel(5);
		Assert.True(GameController.isGraphic);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture clockFG"));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture TexStag"));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Button style7"));
		float before = GameController.MAX_HEALTH;
		Host.Run(5f);
		Assert.Equal(before - 10, GameController.MAX_HEALTH, 0);
		GUITexture grey = Find<GUITexture>("GrayScreen");
		GameController.MAX_HEALTH = 226;
		Host.Run(1f);
		Assert.True(grey.enabled);
		Assert.Equal(0.2f, grey.color.a);
		GameController.MAX_HEALTH = 99;
		Host.Step(1);
		Assert.Equal(0.4f, grey.color.a);
		GameController.MAX_HEALTH = 0.5f;
		Host.Run(0.5f);
		Assert.True(GameObject.Find("ArcherPlayer").animation.IsPlaying("die2"));
		Assert.False(Find<PlayerRelativeControl>("Player").enabled);
		Assert.True(GameController.levelFailed);
		Assert.Equal(0.2f, Time.timeScale);
	}

	[Fact]
	public void WaterSplashesAtTheFeetAndFailsLevelFourTwoSecondsLater ()
	{
		Walk();
		StartLevel(4);
		Transform player = GameObject.Find("Player").transform;
		GameObject water = Scenes.Make("Water", player.position, null, typeof(BoxCollider), typeof(waterSplash));
		water.GetComponent<BoxCollider>().isTrigger = true;
		water.GetComponent<BoxCollider>().size = new Vector3(30, 4, 30);
		var splash = water.GetComponent<waterSplash>();
		splash.t = Host.Prefab(Scenes.Make("Splash", null));
		splash.t.tag = "Splash";
		splash.LeftFoot = GameObject.Find("LeftFoot").transform;
		splash.RightFoot = GameObject.Find("RightFoot").transform;
		water.transform.position = new Vector3(40, 0, 40);
		Transform stag = ((GameObject)Object.Instantiate(Scenes.Stag(1, null), water.transform.position, Quaternion.identity)).transform;
		Host.Run(0.5f);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Splash"), g => g.transform.position == stag.Find("STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ L Thigh/STAG_ L Calf/STAG_ L HorseLink/STAG_ L Foot").position);
		Object.Destroy(stag.gameObject);
		water.transform.position = player.position;
		splash.t = Host.Prefab(Scenes.Make("PlayerSplash", null));
		splash.t.tag = "PlayerSplash";
		Host.Run(1f);
		int splashes = GameObject.FindGameObjectsWithTag("PlayerSplash").Length;
		Assert.InRange(splashes, 16, 22);
		Host.Run(1.1f);
		Assert.True(waterSplash.isWaterDialog);
		Assert.True(GameController.levelFailed);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture TimeOver"));
	}
}
