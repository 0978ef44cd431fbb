/*
 * Flies the helicopter toward a point verticalDistance below target and runs a timed drop-off
 * through static flags. Start sets heliArrival, raises heliEnemiesJumpOut after 11 seconds, and at
 * 30 seconds calls heliReadyToFly. That method clears heliArrival, sets HeliAIReturn.heliDepart
 * and disables this component, so its Update stops steering. ShouldInstantiateHeliEnemy moves each
 * Heli1-tagged object to the Heli-tagged object at the same index, activates its children and
 * hides the Heli object.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliAI : MonoBehaviour
{
    public virtual void Start()
    {
        heliArrival = true;
        Invoke("EnemiesJumpOut", 11f);
        Invoke("heliReadyToFly", 30);
    }

    public virtual void Update()
    {
        var direction = target.position - transform.position;
        direction.y = direction.y - verticalDistance;
        // A quarter of the offset per second, capped at maxMovementSpeed whatever the direction.
        transform.position = transform.position + Vector3.ClampMagnitude(direction * Time.deltaTime / 4, maxMovementSpeed * Time.deltaTime);
    }

    public virtual void heliReadyToFly()
    {
        heliArrival = false;
        HeliAIReturn.heliDepart = true;
        GetComponent<HeliAI>().enabled = false;
    }

    public virtual void EnemiesJumpOut()
    {
        heliEnemiesJumpOut = true;
    }

    public virtual void ShouldInstantiateHeliEnemy()
    {
        enemy = GameObject.FindGameObjectsWithTag("Heli");
        activeEnemy = GameObject.FindGameObjectsWithTag("Heli1");
        for (int i = 0; i < activeEnemy.Length; i++)
        {
            // Pairing by index relies on both tag searches returning matching order, and on enemy
            // having at least as many entries as activeEnemy.
            activeEnemy[i].transform.position = enemy[i].transform.position;
            foreach (Transform child in activeEnemy[i].transform)
            {
                child.gameObject.SetActive(true);
            }
            enemy[i].gameObject.SetActive(false);
        }
    }

    public float verticalDistance;

    public float maxMovementSpeed;

    public Transform target;

    public GameObject helitarget;

    public static bool heliArrival;

    public static bool heliEnemiesJumpOut;

    private GameObject[] enemy;

    private GameObject[] activeEnemy;
}
