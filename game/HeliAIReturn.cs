/*
 * Steers the helicopter toward a point verticalDistance above target at a capped speed. Every
 * frame it resets HeliAI.heliEnemiesJumpOut and HeliScriptInvoke.shouldInstanteH_enemy to false.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliAIReturn : MonoBehaviour
{
    public virtual void Start()
    {
        heliDepart = false;
    }

    public virtual void Update()
    {
        var direction = target.position - transform.position;
        direction.y = direction.y + verticalDistance;
        // Unlike HeliAI, the offset is not divided by 4, so only maxMovementSpeed limits the step.
        transform.position = transform.position + Vector3.ClampMagnitude(direction * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
        HeliAI.heliEnemiesJumpOut = false;
        HeliScriptInvoke.shouldInstanteH_enemy = false;
    }

    public float verticalDistance;

    public float maxMovementSpeed;

    public Transform target;

    public static bool heliDepart;

    public GameObject heliChild;
}
