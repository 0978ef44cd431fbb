using System;
using UnityEngine;

/// <summary>
/// The player's health and weapon models, shared by PlayerRotation, CharacterEnemyAI and
/// MIniTanksBulletCollision.
/// </summary>
[Serializable]
public class PlayerProperties : MonoBehaviour
{
    public float playerHealth;

    public GameObject GunMachine;

    public GameObject GunTT;

    public GameObject RL;

    // The player starts with the game's health.
    public virtual void loadPlayerProperties()
    {
        playerHealth = Global.currentHealth;
    }
}
