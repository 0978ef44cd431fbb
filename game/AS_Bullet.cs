using UnityEngine;

/// <summary>
/// The projectile Shoot_Bullet fires. Each physics step it looks one step ahead along its velocity,
/// and on a hit hands the hit to the AS_BulletHiter above the collider and goes.
/// </summary>
public class AS_Bullet : MonoBehaviour
{
	void FixedUpdate()
	{
		Vector3 velocity = GetComponent<Rigidbody>().velocity;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, velocity, out hit, velocity.magnitude * Time.deltaTime))
		{
			AS_BulletHiter hiter = hit.collider.GetComponentInParent<AS_BulletHiter>();
			if (hiter != null)
				hiter.OnHit(hit, this);
			Destroy(gameObject);
		}
	}
}
