using UnityEngine;

//this class creates impact soudn for whenever the object collides with something
public class ImpactAudio : MonoBehaviour {

	AudioSource myaudio ;   //private audio source
	public AudioClip[] impactSounds;   //impact clips
	// Use this for initialization
	void Start () {
	
		myaudio = GetComponent <AudioSource>();
	}
	
	/// <summary>
	/// Sounds play only for impacts with relative speed above 2, and only while no clip is playing.
	/// </summary>
	void  OnCollisionEnter ( Collision collision  ){

		//calls auido to play only when relative velocity > 2
		if(collision.relativeVelocity.magnitude > 2 && !myaudio.isPlaying){   

			// Slot 0 is never picked. After playing, the clip is swapped into slot 0, so the same
			// clip never plays twice in a row. Needs two or more clips.
			int n = Random.Range(1,impactSounds.Length);
			//play audio
			myaudio.clip = impactSounds[n];  
			myaudio.pitch = 0.9f + 0.1f*Random.value;
			myaudio.PlayOneShot(myaudio.clip);
			impactSounds[n] = impactSounds[0];
			impactSounds[0] = myaudio.clip;
			
		}

	}
}
