/*
 * Flies the object along a random arc that first rises and then falls, starting over on each
 * enable.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplosionTrail : MonoBehaviour
{
    private Vector3 _dir;

    public ExplosionTrail()
    {
    }

    public virtual void OnEnable()
    {
        _dir = UnityEngine.Random.onUnitSphere;
        _dir.y = 1.25f;
    }

    public virtual void Update()
    {
        transform.position = transform.position + _dir * Time.deltaTime * 5.5f;
        _dir.y = _dir.y - Time.deltaTime;
        // Updating stops only once the arc is descending and the object is at or below a height of
        // -1.
        if (!(_dir.y >= 0)) if (!(transform.position.y > -1)) this.enabled = false;
    }

    public virtual void Main()
    {
    }
}
