/*
 * Loops an idle and roar cycle: idle for 4 seconds, then a roar with its sound at half volume for
 * 1.6 seconds, then idle for 2 seconds, and the cycle repeats.
 */
using UnityEngine;

public class lioni : MonoBehaviour {
	public AudioClip roarsound;
	
	public virtual void Start ()
	{
		animation.CrossFade("idle", 0.2f, PlayMode.StopAll);
		Invoke("anim", 4f);
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void anim ()
	{
		animation.CrossFade("roar", 0.2f, PlayMode.StopAll);
		audio.PlayOneShot(roarsound, 0.5f);
		Invoke("anim2", 1.6f);
	}
	
	public virtual void anim2 ()
	{
		animation.CrossFade("idle", 0.2f, PlayMode.StopAll);
		Invoke("anim", 2f);
	}
	
	public virtual void Main ()
	{
	}
}
