/*
 * Loops an elephant: idle with its sound for 5 seconds, then a 2 second tusk attack, repeating
 * forever through Invoke calls that chain anim and anim2 by name.
 */
using System;
using UnityEngine;

[Serializable]
public class Elephanti : MonoBehaviour
{
	public AudioClip Elesound;

	public virtual void Start()
	{
		animation.CrossFade("idleLookAround", 0.2f, PlayMode.StopAll);
		audio.PlayOneShot(Elesound, 1f);
		Invoke("anim", 5f);
	}

	public virtual void Update()
	{
	}

	public virtual void anim()
	{
		animation.CrossFade("TuskComboAttack", 0.2f, PlayMode.StopAll);
		Invoke("anim2", 2f);
	}

	public virtual void anim2()
	{
		animation.CrossFade("idleLookAround", 0.2f, PlayMode.StopAll);
		audio.PlayOneShot(Elesound, 1f);
		Invoke("anim", 5f);
	}

	public virtual void Main()
	{
	}
}
