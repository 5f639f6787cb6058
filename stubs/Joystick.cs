// Stand-in for the engine's mobile standard asset Joystick: position follows a touch (or the
// mouse) that presses inside its GUITexture, -1 to 1 on each axis from the centre of the
// texture, and goes back to zero on release. Disable() turns it off.
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
	public Vector2 position;
	int finger = -2;

	public void Disable () { gameObject.SetActive(false); enabled = false; }

	Vector2 Follow (Vector2 point)
	{
		Rect r = guiTexture.GetScreenRect();
		Vector2 p = new Vector2((point.x - r.center.x) / (r.width / 2), (point.y - r.center.y) / (r.height / 2));
		return new Vector2(Mathf.Clamp(p.x, -1, 1), Mathf.Clamp(p.y, -1, 1));
	}

	void Update ()
	{
		foreach (Touch t in Input.touches)
		{
			bool ends = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
			if (finger == -2 && !ends && guiTexture.HitTest(t.position)) finger = t.fingerId;
			if (t.fingerId != finger) continue;
			if (ends) { finger = -2; position = Vector2.zero; }
			else position = Follow(t.position);
			return;
		}
		if (finger >= 0) { finger = -2; position = Vector2.zero; }
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)) finger = -1;
		if (finger == -1)
		{
			if (Input.GetMouseButton(0)) position = Follow(Input.mousePosition);
			else { finger = -2; position = Vector2.zero; }
		}
	}
}
