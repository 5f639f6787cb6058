/*
 * Switches the scene between two level setups through static flags. Update first applies a pending
 * switch, then sets the flags and numOfStags, 10 or 15, from whichever player object is active. If
 * both flags are set, the level-two block runs first and clears levelFirst, so the level-one block
 * is skipped.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelControl : MonoBehaviour
{
	public GameObject FirstArcherPlayer;

	public GameObject SecondArcherPlayer;

	public GameObject FirstLevelStags;

	public GameObject secondLevelStags;

	public GameObject FirstPatrolpoints;

	public GameObject secondPatrolpoits;

	[NonSerialized]
	public static bool LevelSecond;

	/// <summary>
	/// Starts true, so the first Update shows the level-one set.
	/// </summary>
	[NonSerialized]
	public static bool levelFirst = true;

	[NonSerialized]
	public static int numOfStags;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (LevelSecond)
		{
			MonoBehaviour.print("levelscond");
			levelFirst = false;
			FirstArcherPlayer.SetActive(false);
			FirstLevelStags.SetActive(false);
			FirstPatrolpoints.SetActive(false);
			SecondArcherPlayer.SetActive(true);
			secondLevelStags.SetActive(true);
			secondPatrolpoits.SetActive(true);
			LevelSecond = false;
		}
		if (levelFirst)
		{
			MonoBehaviour.print("levelfirst");
			LevelSecond = false;
			FirstArcherPlayer.SetActive(true);
			FirstLevelStags.SetActive(true);
			FirstPatrolpoints.SetActive(true);
			SecondArcherPlayer.SetActive(false);
			secondLevelStags.SetActive(false);
			secondPatrolpoits.SetActive(false);
			levelFirst = false;
		}
		// These checks set a flag again from the active player, so the matching block above runs
		// again on every following frame and repeats the same activation.
		if (FirstArcherPlayer.activeInHierarchy)
		{
			numOfStags = 10;
			levelFirst = true;
			LevelSecond = false;
		}
		if (SecondArcherPlayer.activeInHierarchy)
		{
			numOfStags = 15;
			levelFirst = false;
			LevelSecond = true;
		}
	}
}
