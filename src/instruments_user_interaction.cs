/*
 * Turns a two-level object hierarchy from mouse or single-finger drags. Horizontal motion spins
 * the inner object, and vertical motion tilts the outer one within a clamp. The deltas keep
 * decaying after release, so the turn coasts to a stop.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class instruments_user_interaction : MonoBehaviour
{
    private int prev_pos_x;

    private int prev_pos_y;

    private bool first_click;

    private GameObject object_x;

    private GameObject object_y;

    private bool double_touch;

    private float dx;

    private float dy;

    public virtual void Awake()
    {
        first_click = true;
        // Both paths must resolve, or Update fails on its first frame.
        object_x = GameObject.Find("/main_object/object_y/object_x");
        object_y = GameObject.Find("/main_object/object_y");
        double_touch = false;
        dx = 0;
        dy = 0;
    }

    public virtual void Update()
    {
        // Once a second finger lands, dragging stays off until the button is released.
        if (Input.touchCount > 1)
            double_touch = true;
        // Drags count only between 15% and 70% of screen width, so on an 800-pixel screen x must
        // lie between 120 and 560.
        if (Input.GetMouseButton(0) && !double_touch
            && Input.mousePosition.x > Screen.width * 0.15f
            && Input.mousePosition.x < Screen.width - Screen.width * 0.3f)
        {
            int pos_x = (int)Input.mousePosition.x;
            int pos_y = (int)Input.mousePosition.y;
            // The first frame only records the position, which avoids a jump from a stale point.
            if (first_click)
                first_click = false;
            else
            {
                dx = (pos_x - prev_pos_x) / (Screen.width * 1f);
                dy = (pos_y - prev_pos_y) / (Screen.height * 1f);
            }

            prev_pos_x = pos_x;
            prev_pos_y = pos_y;
        }
        else
        {
            first_click = true;
        }

        if (!Input.GetMouseButton(0))
            double_touch = false;
        object_x.transform.RotateAround(-object_x.transform.up, dx * 5);
        Quaternion rotation = object_y.transform.localRotation;
        rotation.x += dy * 2.5f;
        object_y.transform.localRotation = rotation;
        // The x component is kept within plus or minus 0.7 to limit the tilt.
        if (object_y.transform.localRotation.x > 0.7f)
        {
            rotation = object_y.transform.localRotation;
            rotation.x = 0.7f;
            object_y.transform.localRotation = rotation;
        }

        if (object_y.transform.localRotation.x < -0.7f)
        {
            rotation = object_y.transform.localRotation;
            rotation.x = -0.7f;
            object_y.transform.localRotation = rotation;
        }

        // The decay gives coasting, so dx 0.1 falls to about 0.035 after ten frames without input.
        dx *= 0.9f;
        dy *= 0.9f;
    }

    public virtual void Main()
    {
    }
}
