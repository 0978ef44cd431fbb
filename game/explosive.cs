using UnityEngine;
//explosive object class
public class explosive : MonoBehaviour {
	
	public Transform spawnobject; //for animation
	public GameObject explosion; //for explosion
	public float hitpoints = 100; // millestone
	public float radius= 3; // radius from the point of target
	public float power = 100;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// A hit that drops hitpoints to zero or below detonates the object on the next Update.
		if (hitpoints <=0) {
			Instantiate(spawnobject ,transform.position,transform.rotation);
			// Spawned with no rotation, unlike spawnobject, which copies this object's rotation.
			Instantiate(explosion,transform.position,Quaternion.identity);
			Vector3 explosionPos = transform.position;
			
			Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
			foreach (Collider hit in colliders) {
				
				if(hit.GetComponent<Rigidbody>()!= null){
					Rigidbody rb = hit.GetComponent<Rigidbody>();
					rb.AddExplosionForce(power,explosionPos,radius,3.0f);
				}
				
			}
			//destroy the object
			Destroy (gameObject);
			
		}
	}
	
	/// <summary>
	/// Called by name through SendMessageUpwards. An explosionForce in range can therefore detonate
	/// this object in a chain.
	/// </summary>
	void Damage( float damage){  //damage the object
		
		hitpoints -= damage; //reduce the hitpoint
	}
}
