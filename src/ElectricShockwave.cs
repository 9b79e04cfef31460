/*
 * Each time the object is enabled, a coroutine waits autoDisableAfter seconds (2 by default), then
 * deactivates the object and all of its children.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ElectricShockwave : MonoBehaviour
{
    public float autoDisableAfter;

    public ElectricShockwave()
    {
        autoDisableAfter = 2.0f;
    }

    public virtual void OnEnable()
    {
        StartCoroutine_Auto(DeactivateCoroutine(autoDisableAfter));
    }

    public virtual IEnumerator DeactivateCoroutine(float t)
    {
        yield return new WaitForSeconds(t);
        gameObject.SetActiveRecursively(false);
    }

    public virtual void Main()
    {
    }
}
