/*
 * Draws the texture in every rect and lets the left mouse button drag one: Update grabs the rect
 * under a new click, shifts it by each frame's mouse delta and drops it on release, while OnGUI
 * draws the array.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MovableGUI : MonoBehaviour
{

    public Texture texture;
    public Rect[] rects;

    private Vector3 mousePos;
    private bool movingObject = false;
    private int movingObjectIndex = -1;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetMouseButton(0) && !movingObject)
        {
            Vector3 mouse = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0);
            // Searched from the end because later rects are drawn on top, so the visible one is
            // grabbed.
            for (int i = rects.Length - 1; i > -1; --i)
            {
                if (rects[i].Contains(mouse))
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        mousePos = Input.mousePosition;
                        movingObject = true;
                        movingObjectIndex = i;
                    }
                    break;
                }
            }
        }
        else if (movingObject)
        {
            rects[movingObjectIndex].x += (Input.mousePosition - mousePos).x;
            // Screen y grows upward while GUI y grows downward, so the y delta is subtracted.
            rects[movingObjectIndex].y -= (Input.mousePosition - mousePos).y;
            mousePos = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            movingObject = false;
        }
    }

    void OnGUI()
    {
        foreach (Rect rect in rects)
        {
            GUI.DrawTexture(rect, texture);
        }
    }
}
