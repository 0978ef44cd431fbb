/*
 * Spins the main rotor around its local z axis at wingsSpeed degrees per second, 1000 by default.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliMainWing : MonoBehaviour
{
    public HeliMainWing()
    {
        wingsSpeed = 1000;
    }

    public virtual void Update()
    {
        topfan.transform.Rotate(0, 0, wingsSpeed * Time.deltaTime);
    }

    public GameObject topfan;

    public float wingsSpeed;
}
