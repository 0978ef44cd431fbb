/*
 * Runs a timed helicopter sequence and switches other scripts on as it goes. Timed Invoke calls
 * enable the arrival script at 35 seconds and play a one-shot clip, then pause the audio at 55.
 * Each frame, static flags owned by other scripts decide which assigned scripts get enabled. No
 * code in this class turns the soldier or instantiation scripts back off.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliScriptInvoke : MonoBehaviour
{
    public virtual void Start()
    {
        // The audio starts together with the arrival and is stopped at 55 seconds.
        Invoke("HeliflyToArrive", 35);
        Invoke("StartHeliAudio", 35);
        Invoke("StopHeliAudio", 55);
    }

    public virtual void Update()
    {
        // These static flags are set by HeliAI and HeliAIReturn, and are checked every frame here
        // to enable the matching scripts.
        if (HeliAIReturn.heliDepart)
        {
            ArrivingScript.enabled = false;
            // While heliDepart stays true, this runs every frame, so the arrival script is kept
            // off even if something re-enables it.
            DepartingScript.enabled = true;
        }
        if (HeliAI.heliEnemiesJumpOut == true)
        {
            heliSittingEnemyScriptOn.enabled = true;
            heliStandingEnemy2ScriptOn.enabled = true;
            heliStandingEnemy1ScriptOn.enabled = true;
            heliStandingEnemy3ScriptOn.enabled = true;
        }
        // This static flag is cleared every frame by HeliAIReturn while departing.
        if (shouldInstanteH_enemy == true)
            heliEnemyInstantiation.enabled = true;
    }

    public virtual void HeliflyToArrive()
    {
        ArrivingScript.enabled = true;
    }

    public virtual void StartHeliAudio()
    {
        GetComponent<AudioSource>().PlayOneShot(enemyHeliAudio, 2);
    }

    public virtual void StopHeliAudio()
    {
        CancelInvoke("StartHeliAudio");
        // Pausing the AudioSource also halts the one-shot clip started at 35 seconds.
        GetComponent<AudioSource>().Pause();
    }

    public HeliAI ArrivingScript;

    public HeliAIReturn DepartingScript;

    public HeliSoldierAI heliSittingEnemyScriptOn;

    public HeliSoldierAI heliStandingEnemy2ScriptOn;

    public HeliSoldierAI heliStandingEnemy1ScriptOn;

    public HeliSoldierAI heliStandingEnemy3ScriptOn;

    public static bool shouldInstanteH_enemy;

    public HeliEnemyInstantiate heliEnemyInstantiation;

    public AudioClip enemyHeliAudio;
}
