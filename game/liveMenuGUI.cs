/*
 * Plays an endless ambient sound loop. The loop runs wind, birds, deer, neww and then wind again,
 * and each step plays two or three clips and schedules the next one. Update switches the
 * AudioSource on or off from the MusicOn preference.
 */
using UnityEngine;

public class liveMenuGUI : MonoBehaviour {
	public AudioClip windaudio;
	public AudioClip birdsaudio;
	public AudioClip stagAudio;
	public AudioClip WolfAudio;
	public AudioClip bearAudio;
	public AudioClip lionAudio;
	
	public virtual void Start ()
	{
		wind();
	}
	
	public virtual void Update ()
	{
		// Only the exact texts "True" and "False" change the state, and any other value leaves the
		// source as it was.
		if (PlayerPrefs.GetString("MusicOn") == "True")
			audio.enabled = true;
		if (PlayerPrefs.GetString("MusicOn") == "False")
			audio.enabled = false;
	}
	
	public virtual void wind ()
	{
		audio.PlayOneShot(windaudio, 2f);
		audio.PlayOneShot(WolfAudio, 1f);
		audio.PlayOneShot(bearAudio, 1f);
		// Both arguments are integers, so the integer overload runs with an exclusive maximum, and
		// the delay is 6 or 7 seconds.
		Invoke("birds", Random.Range(6, 8));
	}
	
	public virtual void birds ()
	{
		audio.PlayOneShot(stagAudio, 1f);
		audio.PlayOneShot(birdsaudio, 2f);
		Invoke("deer", Random.Range(6, 8));
	}
	
	public virtual void deer ()
	{
		audio.PlayOneShot(windaudio, 1.5f);
		audio.PlayOneShot(lionAudio, 3f);
		Invoke("neww", Random.Range(6, 8));
	}
	
	public virtual void neww ()
	{
		audio.PlayOneShot(windaudio, 2f);
		audio.PlayOneShot(birdsaudio, 1f);
		Invoke("wind", Random.Range(6, 8));
	}
	
	public virtual void Main ()
	{
	}
}
