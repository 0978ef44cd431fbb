using UnityEngine;
//crate class use to destroy crate
public class crate : MonoBehaviour {

	public Transform spawnobject ; //crate dissolve
	public float hitpoints = 100; //milestone
	public float radius= 3; //radius from the crate
	public float power = 100; //force applied
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (hitpoints <=0) {  //if hitpoints < 0 crates destroys
			Instantiate(spawnobject ,transform.position,transform.rotation);
			//creates explosion destroy
			Vector3 explosionPos = transform.position;

			// Pushes every rigidbody within radius. The crate itself is removed at the end of this
			// frame.
			Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
			foreach (Collider hit in colliders) {
			
				if(hit.GetComponent<Rigidbody>()!= null){
					Rigidbody rb = hit.GetComponent<Rigidbody>();
					// An upwards modifier of 3 makes the force act as if the blast were 3 units
					// lower, which lifts objects.
					rb.AddExplosionForce(power,explosionPos,radius,3.0f);
				}
				
			}
			Destroy (gameObject);
		
		}
	}

	/// <summary>
	/// Called by name through SendMessage. Reaching zero breaks the crate on the next Update.
	/// </summary>
	void Damage( float damage){ //crate takes the damage

		hitpoints -= damage;
	}
}
