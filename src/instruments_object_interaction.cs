/*
 * Recursively sets the layer of a game object and every descendant. Show_ assigns layer 0 and
 * Hide_ assigns layer 9, and the parameterless Show and Hide apply this to the object the script
 * is attached to.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class instruments_object_interaction : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Show_(GameObject @object)
    {
        @object.layer = 0;
        foreach (Transform child in @object.transform)
            Show_(child.gameObject);
    }

    public virtual void Hide_(GameObject @object)
    {
        @object.layer = 9;
        foreach (Transform child in @object.transform)
            Hide_(child.gameObject);
    }

    public virtual void Show()
    {
        Show_(gameObject);
    }

    public virtual void Hide()
    {
        Hide_(gameObject);
    }

    public virtual void Main()
    {
    }
}
