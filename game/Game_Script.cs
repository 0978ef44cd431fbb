/*
 * Gate trigger. When something enters the gate named GateN, levelStage[0] through levelStage[N-2]
 * are hidden, so Gate1 hides none and Gate4 hides three.
 */
using UnityEngine;

public class Game_Script : MonoBehaviour {

	public GameObject[] levelStage;

	void OnTriggerEnter(Collider other)
	{ Debug.Log (this.gameObject.name);
		if (this.gameObject.name == "Gate1") {
		} 
		if (this.gameObject.name == "Gate2") {
			levelStage[0].SetActive(false);
		} 
		if(this.gameObject.name == "Gate3")
		{
			levelStage[0].SetActive(false);
			levelStage[1].SetActive(false);
		}
		if(this.gameObject.name == "Gate4")
		{
			levelStage[0].SetActive(false);
			levelStage[1].SetActive(false);
			levelStage[2].SetActive(false);
		}
	}
}
