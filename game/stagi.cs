/*
 * Runs two self-repeating timer loops. Audio goes off 2.5 seconds in, then stays off 5 seconds and
 * on 2.5 seconds. Animation alternates idle1 and hornAttack1 every 4 seconds.
 */
using UnityEngine;

[System.Serializable]
public class stagi : MonoBehaviour 
{

	public virtual void Start () 
	{
		Invoke("animalSoundSet", 2.5f);
		animation.CrossFade("idle1",0.02f,PlayMode.StopAll);
		Invoke("anim", 4);
	}
	
	public virtual void Update () 
	{

	}

	public virtual void animalSoundSet()
	{
		audio.enabled = false;
		Invoke("animalSoundSet1", 5);
	}
	
	public virtual void animalSoundSet1()
	{
		audio.enabled = true;
		Invoke("animalSoundSet", 2.5f);
	}


	public virtual void anim()
	{
		animation.CrossFade("hornAttack1",0.02f,PlayMode.StopAll);
		Invoke("anim2", 4);
	}

	public virtual void anim2()
	{
		animation.CrossFade("idle1",0.02f,PlayMode.StopAll);
		Invoke("anim", 4);
	}

}
