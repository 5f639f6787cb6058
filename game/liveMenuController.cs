/*
 * Runs a timed intro. At 3.5 seconds it shows the title and sets the static isTitle. At 4.2
 * seconds it spawns the dirt effect, enables patrolling on the objects tagged "1" and "2", and
 * plays the fall sound.
 */
using UnityEngine;

public class liveMenuController : MonoBehaviour {
	public GameObject title;
	public GameObject dirt;
	public AudioClip fallsound;
	public GameObject dirtpos;
	[System.NonSerialized]
	public static bool isTitle;
	
	public virtual void Start ()
	{
		isTitle = false;
		Invoke("titleActive", 3.5f);
		Invoke("smokeActive", 4.2f);
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void titleActive ()
	{
		title.SetActive(true);
		isTitle = true;
	}
	
	public virtual void smokeActive ()
	{
		Instantiate(dirt, dirtpos.transform.position, transform.rotation);
		((PatrolBehaviornew) GameObject.FindGameObjectWithTag("1").GetComponent(typeof(PatrolBehaviornew))).enabled = true;
		((PatrolBehaviornew) GameObject.FindGameObjectWithTag("2").GetComponent(typeof(PatrolBehaviornew))).enabled = true;
		// The preference is stored as the text "True", so any other value, or no value, keeps the
		// sound silent.
		if (PlayerPrefs.GetString("MusicOn") == "True")
			audio.PlayOneShot(fallsound, 10f);
	}
	
	public virtual void Main ()
	{
	}
}
