using UnityEngine;

[System.Serializable]
public class newController : MonoBehaviour 
{

	public bool israbbit;
	public bool israbbit2;

	public GameObject rabbit1;
	public GameObject rabbit2;
	public GameObject stag1;
	public GameObject stag2;
	public GameObject stag3;
	public GameObject stag4;
	public GameObject stag5;

	public Transform stag1T;
	public Transform stag2T;
	public Transform stag3T;
	public Transform stag4T;
	public Transform stag5T;

	public virtual void Start () 
	{
		// Start true so the first death of each rabbit is rewarded; each is cleared after its
		// rabbit's reward and restored five seconds later by israbbitFunc or israbbit2Func.
		israbbit = true;
		israbbit2 = true;

		Instantiate(rabbit1, stag1T.transform.position, stag1T.transform.rotation);
		Instantiate(rabbit2, stag1T.transform.position, stag1T.transform.rotation);

		Instantiate(stag1, stag1T.transform.position, stag1T.transform.rotation);
		Instantiate(stag2, stag2T.transform.position, stag2T.transform.rotation);
		Instantiate(stag3, stag3T.transform.position, stag3T.transform.rotation);
		Instantiate(stag4, stag4T.transform.position, stag4T.transform.rotation);
		Instantiate(stag5, stag5T.transform.position, stag5T.transform.rotation);
	}

	public virtual void Update () 
	{
		// GameObject.Find matches the instance name Unity gives a spawned prefab, so the rabbit
		// prefab must be named RABBIT1 for this lookup to succeed; a respawned copy carries the
		// same name, so the dead body goes when the reward opens again and Find then sees the copy.
		if(GameObject.Find("RABBIT1(Clone)").animation.IsPlaying("death") && israbbit)
		{
			// Each rabbit kill restores 4 health, capped at 12: at 10 health the sum is 14 and is
			// clamped back to 12.
			FireButton.Playerhealth += 4;
			if(FireButton.Playerhealth >12)
				FireButton.Playerhealth = 12;

			// The replacement rabbit spawns at the first stag spawn point, the same place the
			// initial rabbits appear.
			Destroy(GameObject.Find("RABBIT1(Clone)"), 5);
			Instantiate(rabbit1, stag1T.transform.position, stag1T.transform.rotation);
			israbbit = false;
			// While israbbit is false, a death animation still playing on later frames cannot
			// reward or respawn again; the five second wait must outlast that animation.
			Invoke("israbbitFunc", 5);
		}

		if(GameObject.Find("RABBIT2(Clone)").animation.IsPlaying("death") && israbbit2)
		{
			FireButton.Playerhealth += 4;
			if(FireButton.Playerhealth >12)
				FireButton.Playerhealth = 12;

			Destroy(GameObject.Find("RABBIT2(Clone)"), 5);
			Instantiate(rabbit2, stag1T.transform.position, stag1T.transform.rotation);
			israbbit2 = false;
			Invoke("israbbit2Func", 5);
		}

		// These flags are raised elsewhere when a stag is removed; clearing each one here means
		// one removal gives exactly one respawn.
		if(destroyAnimals.stagInst1)
		{
			Instantiate(stag1, stag1T.transform.position, stag1T.transform.rotation);
			destroyAnimals.stagInst1 = false;
		}
		if(destroyAnimals.stagInst2)
		{
			Instantiate(stag2, stag2T.transform.position, stag2T.transform.rotation);
			destroyAnimals.stagInst2 = false;
		}
		if(destroyAnimals.stagInst3)
		{
			Instantiate(stag3, stag3T.transform.position, stag3T.transform.rotation);
			destroyAnimals.stagInst3 = false;
		}
		if(destroyAnimals.stagInst4)
		{
			Instantiate(stag4, stag4T.transform.position, stag4T.transform.rotation);
			destroyAnimals.stagInst4 = false;
		}
		if(destroyAnimals.stagInst5)
		{
			Instantiate(stag5, stag5T.transform.position, stag5T.transform.rotation);
			destroyAnimals.stagInst5 = false;
		}

	}

	public virtual void israbbitFunc()
	{
		israbbit = true;
	}

	public virtual void israbbit2Func()
	{
		israbbit2 = true;
	}

}
