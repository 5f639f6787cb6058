/*
 * Spawns six seagulls at their start points, then watches each one by its clone name for the
 * inAirDeathGoToFall animation. When a seagull's flag is up and that animation is playing, the
 * flag drops and two timers are set. The first timer destroys the body and spawns a replacement
 * after 8 seconds, or 40 for seagulls 5 and 6. The second timer raises the flag again one second
 * after that. The flags are the only state, and they keep one death from being handled more than
 * once.
 */
using UnityEngine;

[System.Serializable]
public class newControllerSeagull : MonoBehaviour 
{

	/// <summary>
	/// One flag per seagull. True means a death of that seagull will be acted on, and false means
	/// its respawn is still pending.
	/// </summary>
	public bool israbbit1;
	public bool israbbit2;
	public bool israbbit3;
	public bool israbbit4;
	public bool israbbit5;
	public bool israbbit6;

	public GameObject seagull1;
	public GameObject seagull2;
	public GameObject seagull3;
	public GameObject seagull4;
	public GameObject seagull5;
	public GameObject seagull6;

	/// <summary>
	/// seagull1T to seagull4T are where seagulls 3, 4, 1 and 2 reappear, in that order; Start and
	/// the respawns of seagulls 5 and 6 use the start points instead.
	/// </summary>
	public Transform seagull1T;
	public Transform seagull2T;
	public Transform seagull3T;
	public Transform seagull4T;

	public Transform start1T;
	public Transform start2T;
	public Transform start3T;
	public Transform start4T;
	public Transform start5T;
	public Transform start6T;

	

	public virtual void Start () 
	{
		israbbit1 = true;
		israbbit2 = true;
		israbbit3 = true;
		israbbit4 = true;
		israbbit5 = true;
		israbbit6 = true;

		Instantiate(seagull1, start1T.transform.position, start1T.transform.rotation);
		Instantiate(seagull2, start2T.transform.position, start2T.transform.rotation);
		Instantiate(seagull3, start3T.transform.position, start3T.transform.rotation);
		Instantiate(seagull4, start4T.transform.position, start4T.transform.rotation);
		Instantiate(seagull5, start5T.transform.position, start5T.transform.rotation);
		Instantiate(seagull6, start6T.transform.position, start6T.transform.rotation);

	}




	public virtual void Update () 
	{

		// The flag is tested first, so Find is skipped while a respawn is pending. Example:
		// seagull 1 starts falling at t=0, its flag drops at once, and the body is replaced at
		// t=8. The flag returns at t=9, after the old body is gone, so Find then sees only the new
		// clone.
		if(israbbit1 && GameObject.Find("SEAGULL1(Clone)").animation.IsPlaying("inAirDeathGoToFall"))
		{
			Invoke("Seagull1func", 8);

			israbbit1 = false;
			Invoke("israbbitFunc1", 9);
		}

		if(israbbit2 && GameObject.Find("SEAGULL2(Clone)").animation.IsPlaying("inAirDeathGoToFall"))
		{
				Invoke("Seagull2func", 8);

			israbbit2 = false;
			Invoke("israbbitFunc2", 9);
		}

		if(israbbit3 && GameObject.Find("SEAGULL3(Clone)").animation.IsPlaying("inAirDeathGoToFall"))
		{
			Invoke("Seagull3func", 8);

			israbbit3 = false;
			Invoke("israbbitFunc3", 9);
		}

		if(israbbit4 && GameObject.Find("SEAGULL4(Clone)").animation.IsPlaying("inAirDeathGoToFall"))
		{
			Invoke("Seagull4func", 8);

			israbbit4 = false;
			Invoke("israbbitFunc4", 9);
		}

		// Seagulls 5 and 6 wait 40 seconds before being replaced and are re-armed at 41, keeping
		// the same one-second gap.
		if(israbbit5 && GameObject.Find("SEAGULL5(Clone)").animation.IsPlaying("inAirDeathGoToFall"))
		{
			Invoke("Seagull5func", 40);

			israbbit5 = false;
			Invoke("israbbitFunc5", 41);
		}

		if(israbbit6 && GameObject.Find("SEAGULL6(Clone)").animation.IsPlaying("inAirDeathGoToFall"))
		{
			Invoke("Seagull6func", 40);

			israbbit6 = false;
			Invoke("israbbitFunc6", 41);
		}


	}

	/// <summary>
	/// Finds the current clone by name, destroys it and spawns a fresh copy at its start point.
	/// </summary>
	public virtual void Seagull5func()
	{
		Destroy(GameObject.Find("SEAGULL5(Clone)"));
		Instantiate(seagull5, start5T.transform.position, start5T.transform.rotation);
	}

	public virtual void Seagull6func()
	{
		Destroy(GameObject.Find("SEAGULL6(Clone)"));
		Instantiate(seagull6, start6T.transform.position, start6T.transform.rotation);
	}

	/// <summary>
	/// Seagulls 1 to 4 come back at a respawn point rather than their start point; seagull 1 uses
	/// seagull3T.
	/// </summary>
	public virtual void Seagull1func()
	{
		Destroy(GameObject.Find("SEAGULL1(Clone)"));
		Instantiate(seagull1, seagull3T.transform.position, seagull3T.transform.rotation);
	}

	public virtual void Seagull2func()
	{
		Destroy(GameObject.Find("SEAGULL2(Clone)"));
		Instantiate(seagull2, seagull4T.transform.position, seagull4T.transform.rotation);
	}

	public virtual void Seagull3func()
	{
		Destroy(GameObject.Find("SEAGULL3(Clone)"));
		Instantiate(seagull3, seagull1T.transform.position, seagull1T.transform.rotation);
	}

	public virtual void Seagull4func()
	{
		Destroy(GameObject.Find("SEAGULL4(Clone)"));
		Instantiate(seagull4, seagull2T.transform.position, seagull2T.transform.rotation);
	}

	/// <summary>
	/// Each of these is called by Invoke one second after its seagull's respawn and re-enables
	/// death detection for the new clone.
	/// </summary>
	public virtual void israbbitFunc1()
	{
		israbbit1 = true;
	}

	public virtual void israbbitFunc2()
	{
		israbbit2 = true;
	}

	public virtual void israbbitFunc3()
	{
		israbbit3 = true;
	}

	public virtual void israbbitFunc4()
	{
		israbbit4 = true;
	}

	public virtual void israbbitFunc5()
	{
		israbbit5 = true;
	}

	public virtual void israbbitFunc6()
	{
		israbbit6 = true;
	}
}
