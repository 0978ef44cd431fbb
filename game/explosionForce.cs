/*
 * Applies a one-time explosion on spawn: it plays a random sound, pushes nearby rigidbodies, sends
 * Damage to everything within radius, and removes itself after waitTime.
 */
using UnityEngine;

public class explosionForce : MonoBehaviour {

	// Use this for initialization
	
	public float radius= 5; //radius where the damage is
	public float power = 200; //force applied;
	public float waitTime = 5; // destroys after 
	public float damage = 150;
	AudioSource myaudio;
	public AudioClip[] explodeSounds;
	void Start () {
	
		myaudio = GetComponent <AudioSource>();
		// This is scheduled first, so the object is removed waitTime seconds after spawning, 5 by
		// default.
		Destroy (gameObject , waitTime);
		// The integer draw excludes its maximum and starts at 1, so with 4 clips n is 1, 2 or 3;
		// the played clip is then swapped into slot 0, which is never drawn.
		int n = Random.Range(1,explodeSounds.Length);
		myaudio.clip = explodeSounds[n];
		myaudio.pitch = 0.9f + 0.1f*Random.value;
		myaudio.PlayOneShot(myaudio.clip);
		explodeSounds[n] = explodeSounds[0];
		explodeSounds[0] = myaudio.clip;
		
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders) {
			
			if(hit.GetComponent<Rigidbody>()!= null){
				Rigidbody rb = hit.GetComponent<Rigidbody>();
				rb.AddExplosionForce(power,explosionPos,radius,3.0f);
			}
			// For example, 150 damage takes a crate from 100 hitpoints to -50, and it breaks on
			// its next Update.
			hit.transform.SendMessageUpwards("Damage",damage,SendMessageOptions.DontRequireReceiver);
			
		}
	}

	
	
}
