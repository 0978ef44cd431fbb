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
        // The tail rotor spins on x at wingsSpeed degrees per second.
        backFan.transform.Rotate(wingsSpeed * Time.deltaTime, 0, 0);
    }

    public GameObject backFan;

    public float wingsSpeed;
}
