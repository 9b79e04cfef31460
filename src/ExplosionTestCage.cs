/*
 * Spawns a copy of explPrefab at this object's position and rotation whenever a collider tagged
 * Player enters its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplosionTestCage : MonoBehaviour
{
    public GameObject explPrefab;

    public ExplosionTestCage()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "Player")
        {
            Instantiate(explPrefab, transform.position, transform.rotation);
        }
    }

    public virtual void Main()
    {
    }
}
