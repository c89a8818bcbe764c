/*
 * Moves a clip toward its end while a press that began on the object's collider is held, and back
 * toward its start whenever the button is up. Both directions run at rate 5, so a full sweep takes
 * 0.2 s.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class instruments_pinza_sin_dientes : MonoBehaviour
{
    private bool touched;

    public virtual void Start()
    {
        animation["anim"].enabled = true;
        animation["anim"].weight = 1f;
        animation["anim"].speed = 0;
        animation["anim"].normalizedTime = 0;
        touched = false;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButton(0))
        {
            // A press that started off this object leaves the clip where it is.
            if (touched)
            {
                animation["anim"].normalizedTime = animation["anim"].normalizedTime + Time.deltaTime * 5;
                if (animation["anim"].normalizedTime >= 1)
                    animation["anim"].normalizedTime = 1;
            }
        }
        else
        {
            // This branch runs on every frame the button is up, so the clip always eases back to 0
            // and clamps there.
            animation["anim"].normalizedTime = animation["anim"].normalizedTime - Time.deltaTime * 5;
            if (animation["anim"].normalizedTime <= 0)
                animation["anim"].normalizedTime = 0;
            touched = false;
        }
    }

    public virtual void OnMouseDown()
    {
        touched = true;
    }

    public virtual void Main()
    {
    }
}
