using System;
using UnityEngine;

[Serializable]
public class Shoot_Bullet : MonoBehaviour
{
    public Shoot_Bullet()
    {
        this.speed = 10;
    }

    /// <summary>
    /// A space press is kept until the next physics step, which fires it once. FixedUpdate runs
    /// zero or several times a frame, so while Global.isFire stays true a projectile spawns every
    /// physics step.
    /// </summary>
    public virtual void Update()
    {
        if (Input.GetKeyDown("space"))
            this.spacePressed = true;
    }

    public virtual void FixedUpdate()
    {
        bool fire = this.spacePressed || Global.isFire;
        this.spacePressed = false;
        if (fire)
        {
            Rigidbody rigidbody = UnityEngine.Object.Instantiate(this.projectile, base.transform.position, Quaternion.identity);
            // Fires along the local negative X axis; speed 10 gives 10 units per second.
            rigidbody.velocity = base.transform.TransformDirection(new Vector3(-this.speed, 0f, 0f));
            // Each projectile is removed after 5 seconds even if it hits nothing.
            UnityEngine.Object.Destroy(rigidbody.gameObject, 5f);
        }
    }

    public virtual void Main()
    {
    }

    public Rigidbody projectile;

    public GameObject fireHold;

    public int speed;

    private bool spacePressed;
}
