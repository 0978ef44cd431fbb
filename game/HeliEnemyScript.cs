/*
 * Each frame, moves the object toward stayPoint until it is within 3 units. It then stops, plays
 * the firing animation, shows the flame and faces obj.
 */
using UnityEngine;

public class HeliEnemyScript : MonoBehaviour {
	
	public int enemySpeed = 1;
	public Transform stayPoint;
	public Transform obj;
	public Transform flame;
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance (transform.position, stayPoint.position) > 3)
		{
				
			transform.LookAt(stayPoint.transform.position);
			// After LookAt, TransformDirection turns the local forward step into world space, so
			// the body heads straight at stayPoint at enemySpeed units per second.
			Vector3 forward = transform.TransformDirection(0,0,enemySpeed);
			GetComponent<Rigidbody>().freezeRotation = true;
			 GetComponent<Animation>().Play("Run");
			transform.LookAt(stayPoint.transform.position);
			// The step is scaled by deltaTime, so speed 1 at 60 fps moves about 0.017 units per
			// frame.
			GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y,
			                                                                                       GetComponent<Rigidbody>().position.z)+ forward*Time.deltaTime);
		
		}
		
		else
		{
			GetComponent<Animation>().Play("Fire_standing");
			flame.gameObject.SetActive (true);
			transform.LookAt(obj.transform.position);
		}
			
	}



	
	void enablePartical(string name)
	{
		// Collects the ParticleEmitter components on this GameObject and activates the GameObject
		// of each one.
		ParticleEmitter[] emitters = gameObject.GetComponents<ParticleEmitter> ();
		foreach (ParticleEmitter emitter in emitters) {
			emitter.gameObject.SetActive (true);
		}

	}
	
}
