/*
 * Holds four object and four transform references together with an israbbit flag that Start and
 * israbbitFunc set to true; Update is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class SeagullController : MonoBehaviour
{
	public bool israbbit;

	public GameObject SG_11;

	public GameObject SG_21;

	public GameObject SG_31;

	public GameObject SG_41;

	public Transform SG_T11;

	public Transform SG_T21;

	public Transform SG_T31;

	public Transform SG_T41;

	public virtual void Start()
	{
		israbbit = true;
	}

	public virtual void Update()
	{
	}

	public virtual void israbbitFunc()
	{
		israbbit = true;
	}
}
