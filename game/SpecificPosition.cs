/*
 * Pins this object's local position to fixed coordinates every frame, replacing whatever value it
 * had before this Update.
 */
using System;
using UnityEngine;

[Serializable]
public class SpecificPosition : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Each axis is written back separately, which gives the same result as assigning all three
		// at once.
		Vector3 localPosition = this.gameObject.transform.localPosition;
		localPosition.x = 0.003656149f;
		gameObject.transform.localPosition = localPosition;
		localPosition = this.gameObject.transform.localPosition;
		localPosition.y = -0.07998104f;
		gameObject.transform.localPosition = localPosition;
		localPosition = this.gameObject.transform.localPosition;
		localPosition.z = -0.02210833f;
		gameObject.transform.localPosition = localPosition;
	}
}
