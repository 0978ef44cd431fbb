/*
 * At Start, attaches a radar marker to every object tagged "Enemy", creating it 3 units above that
 * object and parenting it there so it follows.
 */
using UnityEngine;

public class Radar : MonoBehaviour {
	private GameObject[] trackObj;
	public GameObject radarPrefeb;
	// Use this for initialization
	void Start () {
		createRadarObjects();
	}
	
	void createRadarObjects()
	{
		trackObj = GameObject.FindGameObjectsWithTag("Enemy");
		int i = 0;
		foreach (GameObject go in trackObj)
		{
			GameObject obj = Instantiate(radarPrefeb, go.transform.position+Vector3.up*3, Quaternion.identity);
			// i keeps pace with the loop, so trackObj[i] is the same object as go.
			Parent(trackObj[i], obj);
			++i;
		}

	}

	void Parent(GameObject parentOb, GameObject childOb)
	{
		childOb.transform.parent = parentOb.transform;
	}
}
