using System;
using UnityEngine;

/// <summary>
/// The player's health and weapon models, shared by PlayerRotation, CharacterEnemyAI and
/// MIniTanksBulletCollision.
/// </summary>
[Serializable]
public class PlayerProperties : MonoBehaviour
{
    // The game's health, Global.currentHealth, which every part's damage, display and death check share.
    public float playerHealth { get { return Global.currentHealth; } set { Global.currentHealth = value; } }

    public GameObject GunMachine;

    public GameObject GunTT;

    public GameObject RL;

    // The player starts at full health, Global's start value.
    public virtual void loadPlayerProperties()
    {
        playerHealth = 800;
    }
}
