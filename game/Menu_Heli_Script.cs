using UnityEngine;

public class Menu_Heli_Script : MonoBehaviour
{
		public float maxMovementSpeed;
		public Transform[] target;
		public Vector3 value;

		/// <summary>
		/// These static flags are shared by every instance. heliSound sets them, and the next
		/// Update applies them once.
		/// </summary>
		static bool soundOff;
		static bool soundOn = true;

		static bool runOnce;
		int index;

		// Use this for initialization
		void Start ()
		{
				heliSound ();
		}
		
		// Update is called once per frame
		void Update ()
		{
				if (Vector3.Distance (target [index].position, transform.position) > 1) {
						Vector3 vec = target [index].position - transform.position;
						// Moves a quarter of the remaining offset per second, capped at
						// maxMovementSpeed in any direction, so the helicopter slows near each
						// waypoint.
						transform.position += Vector3.ClampMagnitude (vec * Time.deltaTime / 4, maxMovementSpeed * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (new Vector3 (target [index].eulerAngles.x, target [index].eulerAngles.y, target [index].eulerAngles.z)), Time.deltaTime * 0.8f);
				} else {
						// Within 1 unit, moves on to the next waypoint and wraps to the first
						// after the last.
						index++;
			
						if (index >= target.Length) {
								index = 0;
						}	
				}

				// runOnce is static, so only the first instance to update plays or pauses the
				// sound.
				if (soundOn && !runOnce) {
						GetComponent<AudioSource>().Play ();
						soundOn = false;
						runOnce = true;
				}
		
				if (soundOff && !runOnce) {
						GetComponent<AudioSource>().Pause ();
						soundOff = false;
						runOnce = true;
				}
		}
	
		public static void heliSound ()
		{
				runOnce = false;
				if (PlayerPrefs.GetString ("Sound", "True") == "True") {
						soundOn = true;
						soundOff = false;
				} else {
						soundOn = false;
						soundOff = true;
				}
		}
}
