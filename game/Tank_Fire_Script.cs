using UnityEngine;



/// <summary>
/// Turns toward the player every frame. Once per second it spawns a bullet, but only while the
/// player is closer than 40 units.
/// </summary>
public class Tank_Fire_Script : MonoBehaviour {

	public GameObject bullet ;  //the bullet to be fired
	public GameObject player ;  //this fires at the player
	public GameObject mtruckPoint ;  //bullet comes from here

	private bool isFire ;  //is the tank firing?
	private int tankRange = 60 ;
	
	// Use this for initialization
	void Start () {
		StartFire ();  //starts fire invokerepeating method
	}

	private void Fire(){   //creates bullets at mtruckPoint
		if (isFire) {
			Instantiate (bullet, mtruckPoint.transform.position, Quaternion.Euler (new Vector3(0,0,-90)));  //creates instance of the bullet
		}
	}

	/// <summary>
	/// Fire first runs 1 second after Start and then every second. It spawns nothing while isFire
	/// is false.
	/// </summary>
	private void StartFire(){  //startfire that calls fire method at every sec
		InvokeRepeating ("Fire", 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
		Global.player = player;
		Global.truckPoint = mtruckPoint;
		//looks at player
		Vector3 targetDir = (player.transform.position - transform.position).normalized;

		Quaternion lookRotation = Quaternion.LookRotation (-targetDir);

		// The blend factor is deltaTime * 100, e.g. 0.016 * 100 = 1.6. Slerp clamps this to 1, so
		// at normal frame rates the turn is instant.
		transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 100);
		//if player is close, it fires, otherways no need to fire
		if (Vector3.Distance (transform.position, Global.player.transform.position) < 40) {
			isFire = true;
		} else {
			
			isFire = false;
		}
	}


  
}
