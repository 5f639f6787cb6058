/*
 * Spawns the splash prefab t at the feet of whatever stays in this trigger. For the player it uses
 * LeftFoot and RightFoot, but not while ArcherPlayer plays shoot. In scene 5 it also schedules
 * inWater, which flags the level as failed. For the five stag clones it finds foot bones by
 * hierarchy path. Every splash is removed after 2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class waterSplash : MonoBehaviour
{
	public GameObject t;
	public Transform LeftFoot;
	
	public Transform RightFoot;
	public Transform stag;
	

	public Transform leftfoot1;
	public Transform rightfoot1;
	public Transform leftfoot2;
	public Transform rightfoot2;
	public Transform leftfoot3;
	public Transform rightfoot3;
	
	public Transform leftfoot4;
	public Transform rightfoot4;
	public Transform leftfoot5;
	public Transform rightfoot5;	

	/// <summary>
	/// Time of the last splash. The player and all stag branches share it, so this trigger spawns
	/// at most one pair per 0.1 seconds.
	/// </summary>
	float lastTime;


	
	
	[System.NonSerialized]
	public static bool isWaterDialog;
	
	public virtual void Start()
	{
		// Reset here, because a static keeps its value across scene reloads.
		isWaterDialog = false;
		lastTime = Time.time;
	}
	
	public virtual void inWater()
	{
		isWaterDialog = true;
		// Runs two seconds after a player splash in scene index 5.
		GameController.levelFailed = true;
	}
	

	public virtual void Update()
	{

	}


	public virtual void OnTriggerStay(Collider other)
	{
		
		// No splash is made while the archer plays its shoot animation; with no archer in the scene
		// nothing is shooting.
		if(other.gameObject.name =="Player" ||other.gameObject.name == "ArcherPlayer")
			if((GameObject.Find("ArcherPlayer") == null || !GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot")) && Time.time - lastTime > 0.1f )
		{
			// Updating lastTime here also makes the stag checks below fail for this call, since
			// their elapsed time is now zero.
			lastTime = Time.time;
			GameObject g = (GameObject)Instantiate(t, LeftFoot.position, LeftFoot.rotation);
			Destroy(g, 2);
			
			GameObject g1 = (GameObject)Instantiate(t, RightFoot.position, RightFoot.rotation);
			Destroy(g1, 2);
			
			// Each qualifying call, up to ten a second, schedules another inWater. The extra calls
			// only set the same flags true again.
			if(Application.loadedLevel == 5)
				Invoke("inWater", 2);
			
		}

		if(other.gameObject.name =="StagPrefab1(Clone)" && Time.time - lastTime > 0.1f )
		{
			lastTime = Time.time;
			// Stags are matched by clone name, and their bones are found by full path each time.
			// Renaming any bone in the rig breaks this lookup.
			leftfoot1 = GameObject.Find("StagPrefab1(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ L Thigh/STAG_ L Calf/STAG_ L HorseLink/STAG_ L Foot").transform;
			// This bone is the left forelimb's hand, so the pair is one hind and one front foot,
			// both on the left side.
			rightfoot1 = GameObject.Find("StagPrefab1(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ Spine1/STAG_ Neck/STAG_ L Clavicle/STAG_ L UpperArm/STAG_ L Forearm/STAG_ L Hand").transform;

			GameObject g = (GameObject)Instantiate(t, leftfoot1.position, leftfoot1.rotation);
			Destroy(g, 2);
			
			GameObject g1 = (GameObject)Instantiate(t, rightfoot1.position, rightfoot1.rotation);
			Destroy(g1, 2);

		}

		// Stags 2 to 5 repeat these steps with their own clone names and fields.
		if(other.gameObject.name =="StagPrefab2(Clone)" && Time.time - lastTime > 0.1f )
		{
			lastTime = Time.time;
			leftfoot2 = GameObject.Find("StagPrefab2(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ L Thigh/STAG_ L Calf/STAG_ L HorseLink/STAG_ L Foot").transform;
			rightfoot2 = GameObject.Find("StagPrefab2(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ Spine1/STAG_ Neck/STAG_ L Clavicle/STAG_ L UpperArm/STAG_ L Forearm/STAG_ L Hand").transform;

			GameObject g = (GameObject)Instantiate(t, leftfoot2.position, leftfoot2.rotation);
			Destroy(g, 2);
			
			GameObject g1 = (GameObject)Instantiate(t, rightfoot2.position, rightfoot2.rotation);
			Destroy(g1, 2);
			
		}
		if(other.gameObject.name =="StagPrefab3(Clone)" && Time.time - lastTime > 0.1f )
		{
			lastTime = Time.time;
			leftfoot3 = GameObject.Find("StagPrefab3(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ L Thigh/STAG_ L Calf/STAG_ L HorseLink/STAG_ L Foot").transform;
			rightfoot3 = GameObject.Find("StagPrefab3(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ Spine1/STAG_ Neck/STAG_ L Clavicle/STAG_ L UpperArm/STAG_ L Forearm/STAG_ L Hand").transform;
			
			GameObject g = (GameObject)Instantiate(t, leftfoot3.position, leftfoot3.rotation);
			Destroy(g, 2);
			
			GameObject g1 = (GameObject)Instantiate(t, rightfoot3.position, rightfoot3.rotation);
			Destroy(g1, 2);
			
		}
		if(other.gameObject.name =="StagPrefab4(Clone)" && Time.time - lastTime > 0.1f )
		{
			lastTime = Time.time;
			leftfoot4 = GameObject.Find("StagPrefab4(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ L Thigh/STAG_ L Calf/STAG_ L HorseLink/STAG_ L Foot").transform;
			rightfoot4 = GameObject.Find("StagPrefab4(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ Spine1/STAG_ Neck/STAG_ L Clavicle/STAG_ L UpperArm/STAG_ L Forearm/STAG_ L Hand").transform;
			
			GameObject g = (GameObject)Instantiate(t, leftfoot4.position, leftfoot4.rotation);
			Destroy(g, 2);
			
			GameObject g1 = (GameObject)Instantiate(t, rightfoot4.position, rightfoot4.rotation);
			Destroy(g1, 2);
			
		}
		if(other.gameObject.name =="StagPrefab5(Clone)" && Time.time - lastTime > 0.1f )
		{
			lastTime = Time.time;
			leftfoot5 = GameObject.Find("StagPrefab5(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ L Thigh/STAG_ L Calf/STAG_ L HorseLink/STAG_ L Foot").transform;
			rightfoot5 = GameObject.Find("StagPrefab5(Clone)/STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ Spine1/STAG_ Neck/STAG_ L Clavicle/STAG_ L UpperArm/STAG_ L Forearm/STAG_ L Hand").transform;
			
			GameObject g = (GameObject)Instantiate(t, leftfoot5.position, leftfoot5.rotation);
			Destroy(g, 2);
			
			GameObject g1 = (GameObject)Instantiate(t, rightfoot5.position, rightfoot5.rotation);
			Destroy(g1, 2);
			
		}
		
	}
	
	
}
