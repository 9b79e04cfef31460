/*
 * Keeps the object active for only a few frames after each enable, then deactivates it.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplosionLine : MonoBehaviour
{
    public int frames;
    private int _frames;

    public ExplosionLine()
    {
        frames = 2;
    }

    public virtual void OnEnable()
    {
        _frames = 0;
    }

    public virtual void Update()
    {
        _frames++;
        // With frames = 2, the third Update after enabling raises _frames to 3 and hides the
        // object.
        if (_frames > frames) gameObject.active = false;
    }

    public virtual void Main()
    {
    }
}
