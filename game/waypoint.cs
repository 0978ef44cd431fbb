using System;
using UnityEngine;

/// <summary>
/// Moves the player on to its next point once a wave is cleared, then lets CharacterEnemyAI start
/// the next wave.
/// </summary>
[Serializable]
public class waypoint : MonoBehaviour
{
    public virtual void Update()
    {
        if (CharacterEnemyAI.isCheckPointsClear && next < points.Length)
        {
            transform.position = Vector3.MoveTowards(transform.position, points[next].position, speed * Time.deltaTime);
            if (transform.position == points[next].position)
            {
                next++;
                CharacterEnemyAI.isCheckPointsClear = false;
                isNextPointActive = true;
            }
        }
    }

    public static bool isNextPointActive;

    public Transform[] points;

    public float speed = 5;

    private int next;
}
