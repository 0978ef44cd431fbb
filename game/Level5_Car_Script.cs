using UnityEngine;

public class Level5_Car_Script : MonoBehaviour {
	
	public GameObject player;
	public GameObject prefabExplosion;
	
	void FixedUpdate () {
		
		// Once the level has failed, the car neither moves nor deals damage.
		if (Global.isFailed)
			return;

		// when gives the player at a close range and further than specified the enemy moves towards the player
		if (Vector3.Distance(transform.position, player.transform.position) > 4 && Vector3.Distance (transform.position, player.transform.position) < 40) {
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (player.transform.position - transform.position), Time.deltaTime * 9);
						// Drops pitch and roll so the car stays upright.
						transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
						float step = 10 * Time.deltaTime;
						Vector3 targetPos = Vector3.MoveTowards (transform.position, player.transform.position, step);
						// Height is kept, so the car slides along the ground at 10 units per
						// second.
						transform.position = new Vector3(targetPos.x,transform.position.y,targetPos.z);
				} 

				// if the player gets really close to the enemy the enemy dies
				else if (Vector3.Distance(transform.position, player.transform.position) < 4) {
						// The script stops here, so the car explodes and deals its 10 damage once
						// before the delayed Destroy takes it away.
						GameObject explosion = Instantiate(prefabExplosion, transform.position, transform.rotation);
						Global.currentHealth-=10;
						Destroy (explosion, 1.0f);
						Destroy (this.gameObject,0.2f);
						enabled = false;
				}
		}
		
		
	}
