using UnityEngine;
//generate random cound when crate is destroyed
public class playrandomsound : MonoBehaviour {
	AudioSource myaudio;
	public AudioClip[] Sounds;  //random sounds
	// Use this for initialization
	void Start () {
		myaudio = GetComponent <AudioSource>();
		// Slot 0 is never picked, so Sounds needs at least two clips.
		int n = Random.Range(1,Sounds.Length);
		myaudio.clip = Sounds[n];
		myaudio.pitch = 0.9f + 0.1f*Random.value;
		myaudio.PlayOneShot(myaudio.clip);
		Sounds[n] = Sounds[0];
		Sounds[0] = myaudio.clip;
	}

}
