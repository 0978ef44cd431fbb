/*
 * Spawns one copy of each of four enemy prefabs, with no rotation, at the position of the scene
 * object named "ins" when the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliEnemyInstantiate : MonoBehaviour
{
    public virtual void Start()
    {
        // "ins" is looked up again for each spawn. It must exist at Start, or Find returns null
        // and reading transform throws.
        enemySittingIns = Instantiate(sittingEnemy, GameObject.Find("ins").transform.position, Quaternion.identity);
        enemyIns1 = Instantiate(enemy1, GameObject.Find("ins").transform.position, Quaternion.identity);
        enemyIns2 = Instantiate(enemy2, GameObject.Find("ins").transform.position, Quaternion.identity);
        enemyIns3 = Instantiate(enemy3, GameObject.Find("ins").transform.position, Quaternion.identity);
    }

    public GameObject sittingEnemy;

    public GameObject enemy1;

    public GameObject enemy2;

    public GameObject enemy3;

    private GameObject enemySittingIns;

    private GameObject enemyIns1;

    private GameObject enemyIns2;

    private GameObject enemyIns3;
}
