using System;
using UnityEngine;

[Serializable]
public class HeliBackWingSpin : MonoBehaviour
{
    public HeliBackWingSpin()
    {
        // The default speed of 1000 degrees per second can be overridden in the Inspector.
        wingsSpeed = 1000;
    }

    public virtual void Update()
    {
        // The fixed 180-degree turns on y and z are applied every frame, together with the
        // speed-based spin on x.
        backFan.transform.Rotate(wingsSpeed * Time.deltaTime, 180, 180);
    }

    public GameObject backFan;

    public float wingsSpeed;
}
