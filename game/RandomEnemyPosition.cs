/*
 * Keeps one enemy at a time. Whenever the current enemy is gone, Update spawns a new one at a
 * random spawn point facing the player, puts a radar marker 3 units above it and removes the old
 * marker.
 */
using UnityEngine;

public class RandomEnemyPosition : MonoBehaviour {
	public Transform[] enemyRandPos;
	private GameObject currentEnemy;
	private GameObject radarObj;
	public GameObject player;
	public GameObject enemy;
	public GameObject radarPrefeb;
	private int currRand;
	private int preRand;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	
		if(currentEnemy == null)
		{
			// Random.Range(0, 1000) yields 0 to 999; with 4 points, 537 % 4 picks index 1.
			currRand = (Random.Range(0, 1000)) % enemyRandPos.Length;

			// A repeat of the last point is rejected and retried next frame, unless only one point
			// exists.
			if(currRand == preRand && enemyRandPos.Length > 1)
				return;
			if(radarObj != null)
			{
				Destroy(radarObj);
			}

			 currentEnemy = Instantiate(enemy, enemyRandPos[currRand].transform.position, enemy.transform.rotation);
			radarObj = Instantiate(radarPrefeb, currentEnemy.transform.position, Quaternion.identity);
			radarObj.transform.position += Vector3.up* 3;
			Parent(currentEnemy, radarObj );
			currentEnemy.transform.LookAt(player.transform.position);
			preRand = currRand;
		}
	
	}

	void Parent(GameObject parentOb, GameObject childOb)
	{
		childOb.transform.parent = parentOb.transform;
	}

}
