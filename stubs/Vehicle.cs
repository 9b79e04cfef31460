// Stand-in for the vehicle-physics package that drives the buggies (CarControl, CarSettings) and its
// orbit camera (CamMouseOrbit): plain fields that the game's scripts set and read, no physics.
using System.Collections;
using UnityEngine;

public class CarControl : MonoBehaviour
{
    public bool readUserInput = true;
    public float steerInput;
    public float motorInput;
    public float motorMax;
    public float maxSpeed;
    public float steerMax;
}

public class CarSettings : MonoBehaviour
{
    public bool externalInput;
    public bool isPlayer;
}

public class CamMouseOrbit : MonoBehaviour
{
    public float yaw;

    /// <summary>Turns the camera to the given yaw over about a quarter second.</summary>
    public IEnumerator SetRotation(float angle)
    {
        float from = yaw;
        for (float t = 0; t < 1; t += Time.deltaTime * 4)
        {
            Turn(Mathf.Lerp(from, angle, t));
            yield return null;
        }
        Turn(angle);
    }

    void Turn(float angle)
    {
        yaw = angle;
        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, yaw, 0);
    }
}
