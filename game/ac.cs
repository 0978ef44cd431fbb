/*
 * Keeps five ground enemies and one top enemy present by respawning them. Start spawns the five at
 * named markers and schedules TopEnemyInvoke after 3 seconds. Update respawns any ground enemy
 * whose instance was destroyed, because Unity's null check is true for destroyed objects. The top
 * enemy is respawned 4 seconds after it is gone, and startInsTopEnemy gates the Invoke so only one
 * is pending.
 */
using System;
using UnityEngine;

[Serializable]
public class ac : MonoBehaviour
{
    public virtual void Start()
    {
        // Prefabs and markers are not paired in order: enemy3 uses pt4, enemy4 uses pt5 and enemy5
        // uses pt3.
        enemyIns1 = Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt1").transform.position, Quaternion.identity);
        enemyIns2 = Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt2").transform.position, Quaternion.identity);
        enemyIns3 = Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt4").transform.position, Quaternion.identity);
        enemyIns4 = Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt5").transform.position, Quaternion.identity);
        enemyIns5 = Instantiate(enemy5, GameObject.Find("Enemy_Origin_pt3").transform.position, Quaternion.identity);
        Invoke("TopEnemyInvoke", 3f);
    }

    public virtual void Update()
    {
        int rand = UnityEngine.Random.Range(0, 5);
        if (enemyIns1 == null)
            enemyIns1 = Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt1").transform.position, Quaternion.identity);
        if (enemyIns2 == null)
            enemyIns2 = Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt2").transform.position, Quaternion.identity);
        if (enemyIns3 == null)
            enemyIns3 = Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt4").transform.position, Quaternion.identity);
        if (enemyIns4 == null)
            enemyIns4 = Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt5").transform.position, Quaternion.identity);
        if (enemyIns5 == null)
            enemyIns5 = Instantiate(enemy5, GameObject.Find("Enemy_Origin_pt3").transform.position, Quaternion.identity);
        // Unless set in the Inspector, startInsTopEnemy stays false until TopEnemyInvoke first
        // runs. Clearing it here stops a new Invoke from being queued every frame during the
        // 4-second wait.
        if (enemyInsTop == null && startInsTopEnemy == true)
        {
            Invoke("TopEnemyInvoke", 4f);
            startInsTopEnemy = false;
        }
    }

    public virtual void TopEnemyInvoke()
    {
        // Spawns at a literal world position, not at the Enemy_Origin_pt6 marker that
        // TopEnemyInstantiate uses.
        enemyInsTop = Instantiate(top_enemy, new Vector3(-0.5546291f, 1.174863f, -.988575f), Quaternion.identity);
        startInsTopEnemy = true;
    }

    public virtual void TopEnemyInstantiate()
    {
        enemyInsTop = Instantiate(top_enemy, GameObject.Find("Enemy_Origin_pt6").transform.position, Quaternion.identity);
    }

    public GameObject enemy1;

    public GameObject enemy2;

    public GameObject enemy3;

    public GameObject enemy4;

    public GameObject enemy5;

    public GameObject top_enemy;

    private GameObject enemyIns1;

    private GameObject enemyIns2;

    private GameObject enemyIns3;

    private GameObject enemyIns4;

    private GameObject enemyIns5;

    private GameObject enemyInsTop;

    public bool startInsTopEnemy;
}
