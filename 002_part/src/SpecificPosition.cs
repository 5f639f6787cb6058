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
		// This runs every frame, so the object stays pinned to this local offset even when
		// animation or parenting moves it.
		float num = 0.003656149f;
		Vector3 localPosition = this.gameObject.transform.localPosition;
		localPosition.x = num;
		gameObject.transform.localPosition = localPosition;
		num = -0.07998104f;
		Vector3 localPosition2 = this.gameObject.transform.localPosition;
		localPosition2.y = num;
		gameObject.transform.localPosition = localPosition2;
		float num5 = -0.02210833f;
		Vector3 localPosition3 = this.gameObject.transform.localPosition;
		localPosition3.z = num5;
		gameObject.transform.localPosition = localPosition3;
	}
}
