using UnityEngine;

public class breakablelight : MonoBehaviour {
//breakable light
	public Transform brokenobject; // animation to spawn
	public float hitpoints = 50; // milestone
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked each frame rather than in Damage. The broken prefab spawns on the next Update
		// after hitpoints reach zero or below.
		if (hitpoints <= 0) {
			Instantiate (brokenobject, transform.position, transform.rotation);
			Destroy (gameObject );
		}
	}

	void Damage(float damage){  // damage light
		hitpoints -= damage; //reduce the hitpoints by the damage
	}
}
