using System.Linq;
using UnityEngine;
using Xunit;

public class HuntingTests : Play
{
	// Standing idle, the archer draws until the shot pauses at full draw.
	static void FullDraw ()
	{
		Animation archer = GameObject.Find("ArcherPlayer").animation;
		for (int i = 0; i < 600 && !(archer.IsPlaying("shoot") && archer["shoot"].speed == 0); i++) Host.Step(1);
		Assert.Equal(0, archer["shoot"].speed);
	}

	static void Shoot (Transform target = null)
	{
		FullDraw();
		if (target != null) { Scenes.Aim(target); Host.Step(1); }
		Tap(KeyCode.T);
		Host.Run(1.1f);
	}

	[Fact]
	public void ShotDrawsPausesAndReleasesOneArrow ()
	{
		StartLevel(1);
		var str = Find<stickTo>("bowStringHand");
		Transform hand = GameObject.Find("Bip01 R Hand").transform, arrow = GameObject.Find("arrow0").transform;
		FullDraw();
		Assert.False(str.disabled);
		Assert.Equal(hand.position, str.transform.position);
		Assert.Equal("Bip01 R Hand", arrow.parent.name);
		Host.Run(0.5f);
		Assert.Equal(0, FireButton.SS4Cam);
		Assert.Equal(12, FireButton.Playerhealth);
		Tap(KeyCode.T);
		Assert.Equal(11, FireButton.Playerhealth);
		Assert.Null(arrow.parent);
		Vector3 at = arrow.position;
		Host.Step(10);
		Assert.True((arrow.position - at).magnitude > 5);
	}

	[Fact]
	public void EmptyQuiverRefillsAfterLastArrow ()
	{
		StartLevel(1);
		for (int i = 0; i < 12; i++) Shoot();
		Assert.Equal("", string.Join("\n", Debug.logs.Where(l => l.StartsWith("Exception")).Distinct()));
		Assert.All(Enumerable.Range(0, 12), i => Assert.Equal("quiver", GameObject.Find("arrow" + i).transform.parent.name));
	}

	[Fact]
	public void TwoHitsKillAStagThatFleesAfterTheFirst ()
	{
		StartLevel(1);
		Transform stag = GameObject.Find("StagPrefab2(Clone)").transform;
		Shoot(stag);
		Assert.Equal(1, FireButton.staghealth2);
		Assert.Equal(0, FireButton.noOfDeath);
		Assert.False(stag.GetComponent<PatrolBehaviornew>().enabled);
		Assert.False(stag.GetComponent<moveaway>().enabled);
		Assert.True(stag.animation.IsPlaying("run"));
		float facing = GameObject.Find("Player").transform.eulerAngles.y - 90;
		Assert.Equal(Mathf.Repeat(facing, 360), stag.eulerAngles.y, 1);
		Shoot(stag);
		Assert.Equal(1, FireButton.noOfDeath);
		Assert.Equal(1, FireButton.noOfStags);
		Assert.Contains("DeerDeathSound", AudioSource.played);
	}
}
