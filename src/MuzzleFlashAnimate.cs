/*
 * Each frame gives the flash a random uniform scale between 0.5 and 1.5 and a random roll from 0
 * to 90 degrees, so it flickers.
 */
using System;
using UnityEngine;

[Serializable]
public class MuzzleFlashAnimate : MonoBehaviour
{
    public MuzzleFlashAnimate()
    {
    }

    public virtual void Update()
    {
        transform.localScale = Vector3.one * UnityEngine.Random.Range(0.5f, 1.5f);
        float a = UnityEngine.Random.Range(0f, 90);
        Vector3 p = transform.localEulerAngles;
        p.z = a;
        transform.localEulerAngles = p;
    }

    public virtual void Main()
    {
    }
}
