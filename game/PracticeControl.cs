/*
 * Holds Inspector references to practice-scene objects; Start and Update are empty, so the
 * component does nothing at runtime.
 */
using System;
using UnityEngine;

[Serializable]
public class PracticeControl : MonoBehaviour
{
	public GameObject Player;

	public GameObject Archer;

	public GameObject Rabbit1;

	public GameObject Rabbit2;

	public GameObject Stag;

	public GameObject Title;

	public GameObject Target;

	public GameObject LiveMenucamera;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
