using UnityEngine;
//light flicke
//use it when light is broken
public class Lightflicker : MonoBehaviour {
	
	// Use this for initialization
	public float minFlickerIntensity=0.5f;   //how low
	public float maxFlickerIntensity=2.5f;   //how high
	private Light mylight;
	private float noiseRow;
	void Start () {
		// Starts each light at a random row of the noise field so separate lights flicker out of
		// step.
		noiseRow = Random.Range(0.0f,6.0f);
	}
	
	// Update is called once per frame
	void Update () {

		float noise = Mathf.PerlinNoise(noiseRow,Time.time);
		mylight = GetComponent<Light>();
		// Noise of about 0 to 1 maps linearly onto min to max, e.g. 0.5 gives 1.5.
		mylight.intensity = Mathf.Lerp(minFlickerIntensity,maxFlickerIntensity,noise);
	}
}
