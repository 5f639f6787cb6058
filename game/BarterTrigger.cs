/*
 * A component with no behaviour; its only method, Main, has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class BarterTrigger : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
