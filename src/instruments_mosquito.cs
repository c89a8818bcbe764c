/*
 * Plays a clip forward or back on a quick tap of the object. A press must start on its collider
 * and be released within 0.25 s to start a sweep, and each finished sweep reverses the direction
 * for the next tap.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class instruments_mosquito : MonoBehaviour
{
    private bool touched;

    private bool play;

    private int play_dir;

    private float timer;

    public virtual void Start()
    {
        animation["anim"].enabled = true;
        animation["anim"].weight = 1f;
        // Speed 0 freezes the clip, so Update sets its time by hand.
        animation["anim"].speed = 0;
        animation["anim"].normalizedTime = 0;
        touched = false;
        play_dir = 1;
        // Infinity means no press began on this object, so a release elsewhere never counts as a
        // tap.
        timer = float.PositiveInfinity;
        play = false;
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
                play = true;
            timer = float.PositiveInfinity;
            touched = false;
        }

        if (play)
        {
            // At rate 5 a full sweep takes 0.2 s, and at 60 fps each frame moves it about 0.083.
            animation["anim"].normalizedTime = animation["anim"].normalizedTime + Time.deltaTime * play_dir * 5;
            if (animation["anim"].normalizedTime <= 0)
            {
                animation["anim"].normalizedTime = 0;
                play = false;
                play_dir = 1;
            }

            if (animation["anim"].normalizedTime >= 1)
            {
                animation["anim"].normalizedTime = 1;
                play = false;
                // After reaching the end, the next tap plays the clip backward to 0.
                play_dir = -1;
            }
        }
    }

    public virtual void OnMouseDown()
    {
        touched = true;
        timer = 0;
    }

    public virtual void Main()
    {
    }
}
