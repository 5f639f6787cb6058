/*
 * Plays ambient animal sounds in an endless cycle of five methods, each of which plays a few clips
 * and schedules the next. neww2 schedules wind again, which closes the loop. Update turns the
 * AudioSource on or off every frame from the MusicOn preference, while the scheduled calls keep
 * going either way.
 */
using System;
using UnityEngine;

[Serializable]
public class Sounds : MonoBehaviour
{
	public AudioClip DeerSound;

	public AudioClip RabbitSound;

	public AudioClip LionSound;

	public AudioClip birdsSound;

	public AudioClip wolfSound;

	public AudioClip elephantSound;

	public AudioClip airSound;

	public AudioClip susscrofaSound;

	public AudioClip bird1Sound;

	public AudioClip foxSound;

	public AudioClip zebraSound;

	public AudioClip bird2Sound;

	public virtual void Start()
	{
		this.wind();
	}

	public virtual void Update()
	{
		if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			audio.enabled = true;
		}
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			audio.enabled = false;
		}
	}

	public virtual void wind()
	{
		audio.PlayOneShot(this.airSound, 0.5f);
		audio.PlayOneShot(this.DeerSound, 0.5f);
		audio.PlayOneShot(this.birdsSound, 0.5f);
		// With integer arguments Random.Range excludes the upper bound, so each gap is 6, 7 or 8
		// seconds and a full cycle takes 30 to 40 seconds.
		Invoke("birds", UnityEngine.Random.Range(6, 9));
	}

	public virtual void birds()
	{
		audio.PlayOneShot(this.airSound, 0.5f);
		audio.PlayOneShot(this.RabbitSound, 0.5f);
		audio.PlayOneShot(this.foxSound, 0.5f);
		audio.PlayOneShot(this.susscrofaSound, 1);
		Invoke("deer", UnityEngine.Random.Range(6, 9));
	}

	public virtual void deer()
	{
		audio.PlayOneShot(this.airSound, 0.5f);
		audio.PlayOneShot(this.elephantSound, 0.5f);
		audio.PlayOneShot(this.wolfSound, 0.5f);
		Invoke("neww", UnityEngine.Random.Range(6, 9));
	}

	public virtual void neww()
	{
		audio.PlayOneShot(this.LionSound, 0.5f);
		audio.PlayOneShot(this.zebraSound, 0.5f);
		audio.PlayOneShot(this.wolfSound, 0.5f);
		Invoke("neww2", UnityEngine.Random.Range(6, 9));
	}

	public virtual void neww2()
	{
		audio.PlayOneShot(this.bird1Sound, 0.5f);
		audio.PlayOneShot(this.bird2Sound, 0.5f);
		audio.PlayOneShot(this.airSound, 0.5f);
		Invoke("wind", UnityEngine.Random.Range(6, 9));
	}
}
