using System;
using System.Collections;
using Boo.Lang.Runtime;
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

    /// <summary>
    /// Recursively puts the object and every descendant on layer 0.
    /// </summary>
    public virtual void Show_(GameObject @object)
    {
        @object.layer = 0;
        Transform child;
        IEnumerator children = UnityRuntimeServices.GetEnumerator(@object.transform);
        while (children.MoveNext())
        {
            object current = children.Current;
            // Children come back untyped from the runtime enumerator and are coerced to Transform
            // before recursion.
            current = current is Transform ? (Transform)current : (Transform)RuntimeServices.Coerce(current, typeof(Transform));
            child = (Transform)current;
            Show_(child.gameObject);
            UnityRuntimeServices.Update(children, child);
        }
    }

    /// <summary>
    /// Same walk as Show_, but it moves the whole subtree to layer 9; visibility depends on which
    /// layers the camera renders.
    /// </summary>
    public virtual void Hide_(GameObject @object)
    {
        @object.layer = 9;
        Transform child;
        IEnumerator children = UnityRuntimeServices.GetEnumerator(@object.transform);
        while (children.MoveNext())
        {
            object current = children.Current;
            current = current is Transform ? (Transform)current : (Transform)RuntimeServices.Coerce(current, typeof(Transform));
            child = (Transform)current;
            Hide_(child.gameObject);
            UnityRuntimeServices.Update(children, child);
        }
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
