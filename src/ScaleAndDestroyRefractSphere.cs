/*
 * Grows the object toward a uniform scale of maxScale and destroys it lifetime seconds after
 * Start.
 */
using System;
using UnityEngine;

[Serializable]
public class ScaleAndDestroyRefractSphere : MonoBehaviour
{
    public float maxScale;

    public float scaleSpeed;

    public float lifetime;

    public ScaleAndDestroyRefractSphere()
    {
        maxScale = 5;
        scaleSpeed = 2f;
        lifetime = 2;
    }

    public virtual void Start()
    {
        Destroy(gameObject, lifetime);
    }

    public virtual void Update()
    {
        // Each frame closes a deltaTime × scaleSpeed share of the remaining gap; at 60 fps with
        // speed 2, that is about 3.3% per frame.
        transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * maxScale, Time.deltaTime * scaleSpeed);
    }

    public virtual void Main()
    {
    }
}
