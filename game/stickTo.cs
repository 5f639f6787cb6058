using UnityEngine;

/// <summary>
/// The bow string: while not disabled it follows the hand that it is given; disabled, it stays
/// at its rest pose. FireButton sets disabled through the draw.
/// </summary>
[System.Serializable]
public class stickTo : MonoBehaviour {
	public Transform hand;
	public bool disabled = true;
	private Vector3 restPosition;

	public virtual void Start ()
	{
		restPosition = transform.localPosition;
	}

	public virtual void LateUpdate ()
	{
		if (!disabled)
			transform.position = hand.position;
		else
			transform.localPosition = restPosition;
	}
}
