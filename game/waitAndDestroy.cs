using UnityEngine;
//used with finishmenu for destroying animation
public class waitAndDestroy : MonoBehaviour {
	
	// Use this for initialization
	public float waitTime = 5;
	void Start () {
		// Removes the object waitTime seconds after Start, 5 by default.
		Destroy (gameObject , waitTime);
	}
	
}
