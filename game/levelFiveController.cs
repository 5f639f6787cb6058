/*
 * Keeps twelve animals in the level alive: Start places three stags, five rabbits and four wolves
 * at their twelve spawn points, and Update watches each one for its "death" animation. When a
 * death is seen, Update clears that animal's static flag and uses Invoke, by method name, to
 * schedule a respawn after 15 seconds and a flag reset after 16. Each respawn method removes the
 * body and instantiates a fresh copy at the same point, and the stag ones also set a health value
 * in FireButton. The flag and the two delays together form a watch, respawn and re-arm cycle for
 * each animal.
 */
using UnityEngine;

public class levelFiveController : MonoBehaviour {
	/// <summary>
	/// Each animal has one flag, which is true while Update should watch that animal for death. The
	/// flags are static, so every instance of this controller shares them and other scripts can see
	/// them, and Start sets all of them back to true.
	/// </summary>
	[System.NonSerialized]
	public static bool isStag1;
	[System.NonSerialized]
	public static bool isStag2;
	[System.NonSerialized]
	public static bool isStag3;
	[System.NonSerialized]
	public static bool israbbit1;
	[System.NonSerialized]
	public static bool israbbit2;
	[System.NonSerialized]
	public static bool israbbit3;
	[System.NonSerialized]
	public static bool israbbit4;
	[System.NonSerialized]
	public static bool israbbit5;
	[System.NonSerialized]
	public static bool iswolf1;
	[System.NonSerialized]
	public static bool iswolf2;
	[System.NonSerialized]
	public static bool iswolf3;
	[System.NonSerialized]
	public static bool iswolf4;
	/// <summary>
	/// These prefabs are used both at Start and on each respawn. Their asset names must match the
	/// clone names that Update and the respawn methods search for.
	/// </summary>
	public GameObject Stag1;
	public GameObject Stag2;
	public GameObject Stag3;
	public GameObject rabbit1;
	public GameObject rabbit2;
	public GameObject rabbit3;
	public GameObject rabbit4;
	public GameObject rabbit5;
	public GameObject wolf1;
	public GameObject wolf2;
	public GameObject wolf3;
	public GameObject wolf4;
	/// <summary>
	/// Spawn points pair with the prefabs in order: Point1 to Point3 for the stags, Point4 to
	/// Point8 for the rabbits, and Point9 to Point12 for the wolves. A respawn reuses the same
	/// point as the first spawn.
	/// </summary>
	public Transform Point1;
	public Transform Point2;
	public Transform Point3;
	public Transform Point4;
	public Transform Point5;
	public Transform Point6;
	public Transform Point7;
	public Transform Point8;
	public Transform Point9;
	public Transform Point10;
	public Transform Point11;
	public Transform Point12;
	
	public virtual void Start ()
	{
		// The flags are raised before any animal exists. Only Update reads them, and it runs after
		// Start, when all twelve clones are in place.
		isStag1 = true;
		isStag2 = true;
		isStag3 = true;
		israbbit1 = true;
		israbbit2 = true;
		israbbit3 = true;
		israbbit4 = true;
		israbbit5 = true;
		iswolf1 = true;
		iswolf2 = true;
		iswolf3 = true;
		iswolf4 = true;
		Instantiate(Stag1, Point1.transform.position, Point1.transform.rotation);
		Instantiate(Stag2, Point2.transform.position, Point2.transform.rotation);
		Instantiate(Stag3, Point3.transform.position, Point3.transform.rotation);
		Instantiate(rabbit1, Point4.transform.position, Point4.transform.rotation);
		Instantiate(rabbit2, Point5.transform.position, Point5.transform.rotation);
		Instantiate(rabbit3, Point6.transform.position, Point6.transform.rotation);
		Instantiate(rabbit4, Point7.transform.position, Point7.transform.rotation);
		Instantiate(rabbit5, Point8.transform.position, Point8.transform.rotation);
		Instantiate(wolf1, Point9.transform.position, Point9.transform.rotation);
		Instantiate(wolf2, Point10.transform.position, Point10.transform.rotation);
		Instantiate(wolf3, Point11.transform.position, Point11.transform.rotation);
		Instantiate(wolf4, Point12.transform.position, Point12.transform.rotation);
	}
	
	public virtual void Update ()
	{
		// Find looks up the "(Clone)" name Unity gives an instantiated prefab, so the prefab asset
		// names must match these strings. It returns the first match when several objects share a
		// name, so each respawn method removes the dead body before making its copy.
		if (isStag1 && GameObject.Find("StagPrefab6(Clone)").animation.IsPlaying("death"))
		{
			// A death animation plays over many frames, so the flag is cleared at once to stop
			// this block from scheduling again on later frames. Example: a death seen at t=0 has
			// its body replaced at t=15 and its flag restored at t=16, and from then on the new
			// copy is watched.
			Invoke("Stag1Inst", 15f);
			isStag1 = false;
			// The flag is re-armed one second after the respawn. This leaves time for Destroy,
			// which takes effect at the end of the frame, to remove the dead body, so Find then
			// sees only the new copy.
			Invoke("isStag1Func", 16f);
		}
		if (isStag2 && GameObject.Find("StagPrefab7(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Stag2Inst", 15f);
			isStag2 = false;
			Invoke("isStag2Func", 16f);
		}
		if (isStag3 && GameObject.Find("StagPrefab8(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Stag3Inst", 15f);
			isStag3 = false;
			Invoke("isStag3Func", 16f);
		}
		// Rabbits and wolves follow the same cycle as the stags, each with its own clone name,
		// flag and method names.
		if (israbbit1 && GameObject.Find("RABBIT3(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Rabbit1Inst", 15f);
			israbbit1 = false;
			Invoke("isRabbit1", 16f);
		}
		if (israbbit2 && GameObject.Find("RABBIT4(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Rabbit2Inst", 15f);
			israbbit2 = false;
			Invoke("isRabbit2", 16f);
		}
		if (israbbit3 && GameObject.Find("RABBIT5(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Rabbit3Inst", 15f);
			israbbit3 = false;
			Invoke("isRabbit3", 16f);
		}
		if (israbbit4 && GameObject.Find("RABBIT6(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Rabbit4Inst", 15f);
			israbbit4 = false;
			Invoke("isRabbit4", 16f);
		}
		if (israbbit5 && GameObject.Find("RABBIT7(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Rabbit5Inst", 15f);
			israbbit5 = false;
			Invoke("isRabbit5", 16f);
		}
		if (iswolf1 && GameObject.Find("STANDARD_WOLF4(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Wolf1Inst", 15f);
			iswolf1 = false;
			Invoke("isWolf1", 16f);
		}
		if (iswolf2 && GameObject.Find("STANDARD_WOLF5(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Wolf2Inst", 15f);
			iswolf2 = false;
			Invoke("isWolf2", 16f);
		}
		if (iswolf3 && GameObject.Find("STANDARD_WOLF6(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Wolf3Inst", 15f);
			iswolf3 = false;
			Invoke("isWolf3", 16f);
		}
		if (iswolf4 && GameObject.Find("STANDARD_WOLF7(Clone)").animation.IsPlaying("death"))
		{
			Invoke("Wolf4Inst", 15f);
			iswolf4 = false;
			Invoke("isWolf4", 16f);
		}
	}
	
	public virtual void Stag1Inst ()
	{
		Destroy(GameObject.Find("StagPrefab6(Clone)"));
		// Before the new stag appears, FireButton.staghealth1 is set back to 2. The rabbit and
		// wolf respawns have no such reset.
		FireButton.staghealth1 = 2;
		Instantiate(Stag1, Point1.transform.position, Point1.transform.rotation);
	}
	
	public virtual void Stag2Inst ()
	{
		Destroy(GameObject.Find("StagPrefab7(Clone)"));
		FireButton.staghealth2 = 2;
		Instantiate(Stag2, Point2.transform.position, Point2.transform.rotation);
	}
	
	public virtual void Stag3Inst ()
	{
		Destroy(GameObject.Find("StagPrefab8(Clone)"));
		FireButton.staghealth3 = 2;
		Instantiate(Stag3, Point3.transform.position, Point3.transform.rotation);
	}
	
	/// <summary>
	/// The rabbit and wolf respawns remove the old body and instantiate at the matching point, just
	/// as the stag ones do.
	/// </summary>
	public virtual void Rabbit1Inst ()
	{
		Destroy(GameObject.Find("RABBIT3(Clone)"));
		Instantiate(rabbit1, Point4.transform.position, Point4.transform.rotation);
	}
	
	public virtual void Rabbit2Inst ()
	{
		Destroy(GameObject.Find("RABBIT4(Clone)"));
		Instantiate(rabbit2, Point5.transform.position, Point5.transform.rotation);
	}
	
	public virtual void Rabbit3Inst ()
	{
		Destroy(GameObject.Find("RABBIT5(Clone)"));
		Instantiate(rabbit3, Point6.transform.position, Point6.transform.rotation);
	}
	
	public virtual void Rabbit4Inst ()
	{
		Destroy(GameObject.Find("RABBIT6(Clone)"));
		Instantiate(rabbit4, Point7.transform.position, Point7.transform.rotation);
	}
	
	public virtual void Rabbit5Inst ()
	{
		Destroy(GameObject.Find("RABBIT7(Clone)"));
		Instantiate(rabbit5, Point8.transform.position, Point8.transform.rotation);
	}
	
	public virtual void Wolf1Inst ()
	{
		Destroy(GameObject.Find("STANDARD_WOLF4(Clone)"));
		Instantiate(wolf1, Point9.transform.position, Point9.transform.rotation);
	}
	
	public virtual void Wolf2Inst ()
	{
		Destroy(GameObject.Find("STANDARD_WOLF5(Clone)"));
		Instantiate(wolf2, Point10.transform.position, Point10.transform.rotation);
	}
	
	public virtual void Wolf3Inst ()
	{
		Destroy(GameObject.Find("STANDARD_WOLF6(Clone)"));
		Instantiate(wolf3, Point11.transform.position, Point11.transform.rotation);
	}
	
	public virtual void Wolf4Inst ()
	{
		Destroy(GameObject.Find("STANDARD_WOLF7(Clone)"));
		Instantiate(wolf4, Point12.transform.position, Point12.transform.rotation);
	}
	
	/// <summary>
	/// This runs 16 seconds after a death is seen, and raising the flag lets Update watch the
	/// respawned animal. The name must match the string passed to Invoke exactly, or the flag is
	/// never restored.
	/// </summary>
	public virtual void isStag1Func ()
	{
		isStag1 = true;
	}
	
	public virtual void isStag2Func ()
	{
		isStag2 = true;
	}
	
	public virtual void isStag3Func ()
	{
		isStag3 = true;
	}
	
	/// <summary>
	/// This re-arms the rabbit watch the same way as for the stags, one second after its respawn.
	/// </summary>
	public virtual void isRabbit1 ()
	{
		israbbit1 = true;
	}
	
	public virtual void isRabbit2 ()
	{
		israbbit2 = true;
	}
	
	public virtual void isRabbit3 ()
	{
		israbbit3 = true;
	}
	
	public virtual void isRabbit4 ()
	{
		israbbit4 = true;
	}
	
	public virtual void isRabbit5 ()
	{
		israbbit5 = true;
	}
	
	/// <summary>
	/// This re-arms the wolf watch one second after its respawn.
	/// </summary>
	public virtual void isWolf1 ()
	{
		iswolf1 = true;
	}
	
	public virtual void isWolf2 ()
	{
		iswolf2 = true;
	}
	
	public virtual void isWolf3 ()
	{
		iswolf3 = true;
	}
	
	public virtual void isWolf4 ()
	{
		iswolf4 = true;
	}
	
	public virtual void Main ()
	{
	}
}
