/*
 * Detects a quick tap on this object's collider and exposes it through the public clicked flag. A
 * press starting here and released within 0.25 s sets clicked, which stays true until a reader
 * clears it or a new press begins here.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class instruments_separador_collider_brake : MonoBehaviour
{
    public bool clicked;

    private bool touched;

    private float timer;

    public virtual void Start()
    {
        clicked = false;
        touched = false;
        timer = float.PositiveInfinity;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if (touched)
                timer += Time.deltaTime;
        }
        else
        {
            if (timer < 0.25f)
                clicked = true;
            timer = float.PositiveInfinity;
            touched = false;
        }
    }

    public virtual void OnMouseDown()
    {
        touched = true;
        timer = 0;
        clicked = false;
    }

    public virtual void Main()
    {
    }
}
