/*
 * Drives two clips from two click sources. Scripts on two referenced objects raise clicked flags
 * that Update consumes: one toggles the brake, the other toggles open only while the brake is off.
 * Each clip then eases toward 0 or 1 at rate 5, so a full sweep takes 0.2 s.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class instruments_separador : MonoBehaviour
{
    public GameObject collider_brake;

    private instruments_separador_collider_brake collider_brake_sc;

    public GameObject collider_forceps;

    private instruments_separador_collider_forceps collider_forceps_sc;

    /// <summary>
    /// While true, forceps clicks are consumed but ignored, locking the open state.
    /// </summary>
    private bool brake;

    /// <summary>
    /// Starts true, and the open clip advances toward 1 only while this is false.
    /// </summary>
    private bool open;

    public virtual void Start()
    {
        animation["open"].enabled = true;
        animation["open"].weight = 1f;
        animation["open"].speed = 0;
        animation["open"].normalizedTime = 0;
        animation["brake"].layer = 0;
        animation["brake"].enabled = true;
        animation["brake"].weight = 1f;
        animation["brake"].speed = 0;
        animation["brake"].normalizedTime = 0;
        // Layer 1 with additive blending layers the brake clip on top of the open clip instead of
        // competing with it for weight.
        animation["brake"].layer = 1;
        animation["brake"].blendMode = AnimationBlendMode.Additive;
        // Both referenced objects must carry the matching script, or Update throws on its first
        // access.
        collider_brake_sc = (instruments_separador_collider_brake)collider_brake.GetComponent(typeof(instruments_separador_collider_brake));
        collider_forceps_sc = (instruments_separador_collider_forceps)collider_forceps.GetComponent(typeof(instruments_separador_collider_forceps));
        brake = false;
        open = true;
    }

    public virtual void Update()
    {
        if (collider_brake_sc.clicked)
        {
            // Clearing the flag consumes the click so one tap toggles only once.
            collider_brake_sc.clicked = false;
            brake = !brake;
        }

        if (collider_forceps_sc.clicked)
        {
            collider_forceps_sc.clicked = false;
            if (!brake)
                open = !open;
        }

        // The range guard skips work once the clip already rests at its target end.
        if (brake && animation["brake"].normalizedTime < 1)
        {
            animation["brake"].normalizedTime = animation["brake"].normalizedTime + Time.deltaTime * 5;
            if (animation["brake"].normalizedTime >= 1)
                animation["brake"].normalizedTime = 1;
        }

        if (!brake && animation["brake"].normalizedTime > 0)
        {
            animation["brake"].normalizedTime = animation["brake"].normalizedTime - Time.deltaTime * 5;
            if (animation["brake"].normalizedTime <= 0)
                animation["brake"].normalizedTime = 0;
        }

        if (!open && animation["open"].normalizedTime < 1)
        {
            animation["open"].normalizedTime = animation["open"].normalizedTime + Time.deltaTime * 5;
            if (animation["open"].normalizedTime >= 1)
                animation["open"].normalizedTime = 1;
        }

        if (open && animation["open"].normalizedTime > 0)
        {
            animation["open"].normalizedTime = animation["open"].normalizedTime - Time.deltaTime * 5;
            if (animation["open"].normalizedTime <= 0)
                animation["open"].normalizedTime = 0;
        }
    }

    public virtual void Main()
    {
    }
}
