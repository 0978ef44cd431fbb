/*
 * Runs enemy waves that start one at a time as the shared waypoint signal is raised, and shoots
 * enemy fire at the player. Each wave activator copies eight enemies from its wave array into
 * enemyWaypoints. It shows the first three and schedules four repeating calls: EnemyActive reveals
 * one more slot per period, StartEffects and spark play the fire or rest poses and launch spark
 * projectiles, and StopEffects hides effects. AllEnemyDestroy raises the static isCheckPointsClear
 * flag once every slot is gone and no MiniTank remains, then ResetAll cancels the schedule. Every
 * frame, Update polls for the next wave and OnFireEnemy lowers player health by raycast.
 */
using System;
using UnityEngine;

/// <summary>
/// Runs eleven checkpoint waves of eight enemy slots each, with mini tanks, enemy fire, effects and
/// clearance checks.
/// </summary>
[Serializable]
public class CharacterEnemyAI : MonoBehaviour
{
    /// <summary>
    /// Supplies enemyFirePos, the point that each spark fired in spark() travels toward.
    /// </summary>
    public PlayerRotation SPlayerRotation;
    /// <summary>
    /// Waves three to eleven ask for tanks 0 to 8 in order; a tank is only ever switched on here,
    /// never hidden again.
    /// </summary>
    public GameObject[] miniTankArray;
    /// <summary>
    /// Wave source arrays, one per checkpoint in order; slots hold the same GameObject references,
    /// so activating a slot activates the array's object.
    /// </summary>
    public GameObject[] firstWaypointEnemyArray;
    public GameObject[] secondWaypointEnemyArray;
    public GameObject[] thirdWaypointEnemyArray;
    public GameObject[] forthWaypointEnemyArray;
    public GameObject[] fifthWaypointEnemyArray;
    public GameObject[] sixthWaypointEnemyArray;
    public GameObject[] seventhWaypointEnemyArray;
    public GameObject[] eighthWaypointEnemyArray;
    public GameObject[] ninthWaypointEnemyArray;
    public GameObject[] tenthWaypointEnemyArray;
    public GameObject[] eleventhWaypointEnemyArray;
    /// <summary>
    /// Needs a Rigidbody, because spark() sets its velocity right after instantiating it.
    /// </summary>
    public GameObject SparkPrefab;
    /// <summary>
    /// OnFireEnemy lowers health on this object, but what it deactivates is the hit collider's
    /// GameObject, which need not be this one.
    /// </summary>
    public PlayerProperties playerObject;
    /// <summary>
    /// Shared raycast result, overwritten by each enemy's cast in OnFireEnemy and read straight
    /// after within the same iteration.
    /// </summary>
    public RaycastHit hit;
    /// <summary>
    /// Written and read only inside StartEffects, where it holds the clip just chosen for the
    /// picked slot.
    /// </summary>
    public string animationName;
    /// <summary>
    /// Private fields are not serialized by Unity, so the values set here are the ones the game
    /// runs with.
    /// </summary>
    public CharacterEnemyAI()
    {
        // Slots below this limit are eligible in EnemyActive; it starts at 4 so the first pass
        // reveals slot 3, the one after the three shown at wave start.
        this.nextEnemyActive = 4;
        // Slot count per wave; also the exclusive upper bound for the random slot picks in
        // StartEffects and spark.
        this.NUMBER_OF_CHARACTER_ENEMY = 8;
        // One flag per checkpoint; a wave is activated only while its flag is false.
        this.isEnemyActive = new bool[CharacterEnemyAI.NUMBER_OF_CHECKPOINTS];
        // Reused by every wave: each activator overwrites all eight entries, dropping the previous
        // wave's references.
        this.enemyWaypoints = new GameObject[this.NUMBER_OF_CHARACTER_ENEMY];
        this.animationStopTime = 4;
    }

    /// <summary>
    /// Runs before the first Update, so polling starts with all eleven wave flags false.
    /// </summary>
    public virtual void Start()
    {
        // Clears a spark left over from an earlier run before the waves begin.
        if (GameObject.Find("Sparks(Clone)"))
        {
            // GameObject.Find returns one object, so one clone with that name is removed per
            // Start.
            UnityEngine.Object.Destroy(GameObject.Find("Sparks(Clone)"));
        }
        for (int i = 0; i < CharacterEnemyAI.NUMBER_OF_CHECKPOINTS; i++)
        {
            this.isEnemyActive[i] = false;
        }
    }

    /// <summary>
    /// The wave checks run in order, so a raised signal starts the lowest-numbered inactive wave
    /// whose condition holds in that frame.
    /// </summary>
    public virtual void Update()
    {
        // The first wave starts on its own after 2 seconds; the later ones wait for
        // waypoint.isNextPointActive.
        if (!this.isEnemyActive[0] && Time.time > 2f)
        {
            this.OnFirstPointsEnemyActive();
        }
        // Every wave activator except the first clears isNextPointActive, so at most one later
        // wave starts per signal.
        if (waypoint.isNextPointActive && !this.isEnemyActive[1] && Time.time > 4f)
        {
            // Only wave two also waits for Time.time to pass 4 s; before then a raised signal
            // falls through to the third wave's check in the same frame.
            this.OnSecondPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !this.isEnemyActive[2])
        {
            // The tank request comes before the wave setup, and tank indices trail wave numbers by
            // three: wave three shows tank 0, wave eleven tank 8.
            this.OnMiniTankActiveIndex(0);
            this.OnThirdPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !this.isEnemyActive[3])
        {
            this.OnMiniTankActiveIndex(1);
            this.OnForthPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !this.isEnemyActive[4])
        {
            this.OnMiniTankActiveIndex(2);
            this.OnFifthPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !this.isEnemyActive[5])
        {
            this.OnMiniTankActiveIndex(3);
            this.OnSixthPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !this.isEnemyActive[6])
        {
            this.OnMiniTankActiveIndex(4);
            this.OnSeventhPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !this.isEnemyActive[7])
        {
            this.OnMiniTankActiveIndex(5);
            this.OnEighthPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !this.isEnemyActive[8])
        {
            this.OnMiniTankActiveIndex(6);
            this.OnNinthPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !this.isEnemyActive[9])
        {
            this.OnMiniTankActiveIndex(7);
            this.OnTenthPointsEnemyActive();
        }
        if (waypoint.isNextPointActive && !this.isEnemyActive[10])
        {
            this.OnMiniTankActiveIndex(8);
            this.OnEleventhPointsEnemyActive();
        }
        // Enemy raycast damage is applied every frame, so the damage rate depends on frame rate.
        this.OnFireEnemy();
        // The pause branch runs after OnFireEnemy, which already skips itself while paused.
        if (PlayerRotation.isPause)
        {
            // While paused, each frame sets enemies to the Default pose and hides sparks and
            // flames.
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                if (this.enemyWaypoints[i] != null)
                {
                    // Replayed every paused frame, so an enemy does not stay in Fire or a dying
                    // pose while the game is paused.
                    this.enemyWaypoints[i].GetComponent<Animation>().Play("Default");
                    Transform sparks = this.enemyWaypoints[i].transform.Find("Sparks");
                    Transform flame = this.enemyWaypoints[i].transform.Find("Flame");
                    sparks.gameObject.SetActive(false);
                    flame.gameObject.SetActive(false);
                    // Enemy audio is hidden here only when sound is on.
                    if (PlayerPrefs.GetString("Sound") == "True")
                    {
                        Transform enemyAudio = this.enemyWaypoints[i].transform.Find("EnemyAudio");
                        enemyAudio.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called every 6 seconds: activates the inactive slots below nextEnemyActive, then raises that
    /// limit by one.
    /// </summary>
    public virtual void EnemyActive()
    {
        // A paused call does nothing, not even the increment, so each skipped call delays every
        // later reveal by one 6 s period.
        if (!PlayerRotation.isPause)
        {
            // At 8 the repetition is cancelled; this call still runs and activates the remaining
            // slots.
            if (this.nextEnemyActive >= this.NUMBER_OF_CHARACTER_ENEMY)
            {
                this.CancelInvoke("EnemyActive");
            }
            // Slots at or past nextEnemyActive stay hidden for now; a later call with a higher
            // limit reaches them.
            for (int i = 0; i < this.nextEnemyActive; i++)
            {
                // A destroyed enemy reads as null, so it is skipped rather than revived.
                if (this.enemyWaypoints[i] == null)
                {
                    continue;
                }
                else
                {
                    // Enemies already showing keep their state, so only slots hidden so far are
                    // changed.
                    if (this.enemyWaypoints[i].gameObject.activeSelf)
                    {
                        continue;
                    }
                    else
                    {
                        this.enemyWaypoints[i].SetActive(true);
                        // A revealed enemy starts in the Fire clip, matching the three shown at
                        // wave start.
                        this.enemyWaypoints[i].GetComponent<Animation>().Play("Fire");
                    }
                }
            }
            // With the 7 s start delay, calls at 7, 13, 19, 25 and 31 s see limits 4 to 8 and
            // reveal slots 3 to 7; the limit ends at 9.
            this.nextEnemyActive++;
        }
    }

    /// <summary>
    /// Each active enemy casts a ray toward the main camera from 1 unit above its origin; only a
    /// collider tagged Player takes damage.
    /// </summary>
    public virtual void OnFireEnemy()
    {
        // While paused no damage is dealt, so health cannot fall during a pause.
        if (!PlayerRotation.isPause)
        {
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                if (this.enemyWaypoints[i] != null)
                {
                    if (!this.enemyWaypoints[i].activeSelf)
                    {
                        continue;
                    }
                    // Direction is taken from the enemy's origin to the main camera, so damage
                    // depends on the camera's position, not on the player object's.
                    Vector3 toCamera = Camera.main.transform.position - this.enemyWaypoints[i].transform.position;
                    // Because the direction comes from the unshifted origin, the ray runs parallel
                    // to the enemy-to-camera line, one unit above it, and it stops at the first
                    // collider it meets.
                    if (Physics.Raycast(this.enemyWaypoints[i].transform.position + new Vector3(0f, 1f, 0f), toCamera, out this.hit))
                    {
                        // Debug lines appear only in the editor and have no effect on play.
                        Debug.DrawLine(this.enemyWaypoints[i].transform.position, this.hit.point, Color.red);
                        // A hit on any collider not tagged Player, such as scenery in between,
                        // deals no damage.
                        if (this.hit.collider.tag == "Player")
                        {
                            // 0.05 health per enemy per frame: three enemies over 60 frames take
                            // 9.
                            this.playerObject.playerHealth -= 0.05f;
                            // The player object is deactivated when its health reaches zero or
                            // below.
                            if (!(this.playerObject.playerHealth > 0))
                            {
                                // A health of exactly 0 also deactivates, because the test is not
                                // greater than zero.
                                this.hit.collider.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every 0.3 s, one random slot in 0..7 may fire or rest, then spark is restarted.
    /// </summary>
    public virtual void StartEffects()
    {
        // One slot is picked per call; Range with int arguments gives 0 to 7.
        int slot = UnityEngine.Random.Range(0, this.NUMBER_OF_CHARACTER_ENEMY);
        // Cancelled before it is rescheduled so that only one spark repetition runs.
        this.CancelInvoke("spark");
        // The spark cancel above runs even while paused, but rescheduling is skipped, so no sparks
        // run until the first call after unpausing.
        if (!PlayerRotation.isPause)
        {
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                // The loop only acts at i equal to slot, so at most one enemy changes per call; an
                // empty picked slot changes nothing that call.
                if (this.enemyWaypoints[i] != null)
                {
                    if (slot == i)
                    {
                        // Only even slots turn their audio on here.
                        if (i % 2 == 0 && PlayerPrefs.GetString("Sound") == "True")
                        {
                            Transform enemyAudio = this.enemyWaypoints[slot].transform.Find("EnemyAudio");
                            enemyAudio.gameObject.SetActive(true);
                        }
                        // Range with int arguments excludes the maximum, so restOrFire is 0 or 1,
                        // about a 50/50 split between resting and firing.
                        int restOrFire = UnityEngine.Random.Range(0, 2);
                        // Dying is read on the picked slot while the clips below play on i; the
                        // two are the same slot because of the check above.
                        bool dying = this.enemyWaypoints[slot].GetComponent<Animation>().IsPlaying("Dayingonbelt") || this.enemyWaypoints[slot].GetComponent<Animation>().IsPlaying("Dayingonback");
                        // Dying or running enemies keep their current animation.
                        if (!dying && !this.enemyWaypoints[i].GetComponent<Animation>().IsPlaying("Running"))
                        {
                            // A value of 1 means rest, with the Default pose and effects hidden; 0
                            // means fire, with sparks and flame shown.
                            if (restOrFire == 1)
                            {
                                this.animationName = "Default";
                                this.enemyWaypoints[i].GetComponent<Animation>().Play(this.animationName);
                                Transform sparks = this.enemyWaypoints[slot].transform.Find("Sparks");
                                Transform flame = this.enemyWaypoints[slot].transform.Find("Flame");
                                sparks.gameObject.SetActive(false);
                                flame.gameObject.SetActive(false);
                            }
                            else
                            {
                                // The fire branch turns on effects before playing the clip, while
                                // the rest branch plays first; both reach the same end state.
                                this.animationName = "Fire";
                                Transform sparks = this.enemyWaypoints[slot].transform.Find("Sparks");
                                Transform flame = this.enemyWaypoints[slot].transform.Find("Flame");
                                sparks.gameObject.SetActive(true);
                                flame.gameObject.SetActive(true);
                                this.enemyWaypoints[i].GetComponent<Animation>().Play(this.animationName);
                            }
                        }
                    }
                }
            }
            // Starts spark 0.1 s later and repeats every 0.5 s until cancelled by StopEffects or
            // ResetAll.
            this.InvokeRepeating("spark", 0.1f, 0.5f);
        }
    }

    /// <summary>
    /// For each active slot, the randomly picked slot fires a spark toward the player's
    /// enemyFirePos, so one slot can fire up to eight sparks per call.
    /// </summary>
    public virtual void spark()
    {
        // With five active slots and slot 2 active and alive, one call spawns five sparks from
        // slot 2's flame, all with the same velocity.
        int slot = UnityEngine.Random.Range(0, this.NUMBER_OF_CHARACTER_ENEMY);
        if (!PlayerRotation.isPause)
        {
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                // Here i only counts active enemies; nothing below reads enemyWaypoints[i], so
                // every iteration that passes these checks fires from the picked slot.
                if (this.enemyWaypoints[i] == null)
                {
                    continue;
                }
                else
                {
                    if (!this.enemyWaypoints[i].activeSelf)
                    {
                        continue;
                    }
                    else
                    {
                        // These checks on the picked slot do not depend on i, so they give the
                        // same result in each iteration of one call.
                        if (this.enemyWaypoints[slot] == null)
                        {
                            continue;
                        }
                        else
                        {
                            if (!this.enemyWaypoints[slot].activeSelf)
                            {
                                continue;
                            }
                            else
                            {
                                // A dying enemy never fires, whichever of the two dying clips
                                // plays.
                                if (this.enemyWaypoints[slot].GetComponent<Animation>().IsPlaying("Dayingonbelt"))
                                {
                                    continue;
                                }
                                else
                                {
                                    if (this.enemyWaypoints[slot].GetComponent<Animation>().IsPlaying("Dayingonback"))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // Puts the picked enemy in its Fire clip even if
                                        // StartEffects just set it to rest.
                                        this.enemyWaypoints[slot].GetComponent<Animation>().Play("Fire");

                                        Transform sparks = this.enemyWaypoints[slot].transform.Find("Sparks");
                                        Transform flame = this.enemyWaypoints[slot].gameObject.transform.Find("Flame");
                                        // Direction runs from the fire point to the spark origin;
                                        // it is negated below to travel toward the fire point.
                                        Vector3 direction = (sparks.gameObject.transform.position - this.SPlayerRotation.enemyFirePos.gameObject.transform.position).normalized;
                                        // Spawned at the Flame child's pose while the direction is
                                        // measured from the Sparks child, so the path runs
                                        // parallel to the Sparks-to-fire-point line.
                                        GameObject spark = UnityEngine.Object.Instantiate(this.SparkPrefab, flame.gameObject.transform.position, flame.gameObject.transform.rotation);
                                        if (PlayerPrefs.GetString("Sound") == "True")
                                        {
                                            Transform enemyAudio = this.enemyWaypoints[slot].transform.Find("EnemyAudio");
                                            enemyAudio.gameObject.SetActive(true);
                                        }
                                        // The flame stays on until StopEffects or the rest branch
                                        // of StartEffects hides it.
                                        flame.gameObject.SetActive(true);
                                        // The normalised direction times 60 gives 60 units per
                                        // second whatever the distance to the fire point.
                                        spark.GetComponent<Rigidbody>().velocity = -direction * 60;
                                        // Short life: a spark travels at most 42 units.
                                        UnityEngine.Object.Destroy(spark, 0.7f);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every 2 s hides effects and audio in all filled slots, including audio turned on by the
    /// sound setting.
    /// </summary>
    public virtual void StopEffects()
    {
        // Paused calls skip hiding; Update's pause branch hides sparks and flame instead.
        if (!PlayerRotation.isPause)
        {
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                if (this.enemyWaypoints[i] != null)
                {
                    // Audio is hidden even with sound off, whereas the pause branch in Update
                    // hides it only with sound on.
                    Transform sparks = this.enemyWaypoints[i].transform.Find("Sparks");
                    Transform flame = this.enemyWaypoints[i].transform.Find("Flame");
                    flame.gameObject.SetActive(false);
                    sparks.gameObject.SetActive(false);
                    Transform enemyAudio = this.enemyWaypoints[i].transform.Find("EnemyAudio");
                    enemyAudio.gameObject.SetActive(false);
                    // Cancels spark whenever at least one slot is filled; StartEffects reschedules
                    // it within 0.3 s, so sparks run in bursts between StopEffects calls.
                    this.CancelInvoke("spark");
                }
            }
        }
    }

    /// <summary>
    /// A checkpoint clears only when all eight slots are null, meaning destroyed, and no object
    /// named MiniTank exists.
    /// </summary>
    public virtual void AllEnemyDestroy()
    {
        // Indexes 0 to 7 directly; this relies on the slot array holding exactly eight entries.
        if (this.enemyWaypoints[0] == null && this.enemyWaypoints[1] == null && this.enemyWaypoints[2] == null && this.enemyWaypoints[3] == null && this.enemyWaypoints[4] == null && this.enemyWaypoints[5] == null && this.enemyWaypoints[6] == null && this.enemyWaypoints[7] == null && GameObject.Find("MiniTank") == null)
        {
            // Static, so every instance shares it; nothing here sets it back to false.
            CharacterEnemyAI.isCheckPointsClear = true;
            // Stops all repeating calls so the next wave starts from a clean schedule.
            this.ResetAll();
        }
    }

    /// <summary>
    /// Each wave activator expects its source array to have at least eight entries, and the first
    /// three to be filled.
    /// </summary>
    public virtual void OnFirstPointsEnemyActive()
    {
        // Copies all eight references before anything is activated, so the later loops read only
        // this wave's objects.
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            // Reads indices 0 to 7 of the source array regardless of its length.
            this.enemyWaypoints[i] = this.firstWaypointEnemyArray[i];
        }
        // Only the first three enemies start at once; EnemyActive reveals the rest later.
        for (int j = 0; j < 3; j++)
        {
            // Slots 0 to 2 are shown at once; slot 3 waits for the first EnemyActive call.
            this.enemyWaypoints[j].SetActive(true);
            // With sound off the audio child is hidden; EnemyActive does not repeat this step for
            // the slots it reveals later.
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        // Set before the repeating calls start, so Update cannot start this wave again on the next
        // frame.
        this.isEnemyActive[0] = true;
        // Repeating calls are added without cancelling; starting a wave before ResetAll stacks
        // duplicates.
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        // StartEffects first runs at 1 s and every 0.3 s, and each run reschedules spark.
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        // StopEffects first runs at 2 s and every 2 s, hiding what StartEffects and spark turned
        // on.
        this.InvokeRepeating("StopEffects", 2f, 2f);
        // Starts at 0 s, so an all-empty wave clears in the same frame it is set up.
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Same steps as the first wave, but it also clears the waypoint signal, so the next wave needs
    /// a fresh signal.
    /// </summary>
    public virtual void OnSecondPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.secondWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[1] = true;
        // Cleared here so that the later checks in the same Update frame read false and no second
        // wave starts.
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Identical to the second wave except for the source array, the flag index and the order
    /// Update gives it after a tank request.
    /// </summary>
    public virtual void OnThirdPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.thirdWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[2] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Same steps with forthWaypointEnemyArray and flag 3.
    /// </summary>
    public virtual void OnForthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.forthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[3] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Same steps with fifthWaypointEnemyArray and flag 4.
    /// </summary>
    public virtual void OnFifthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.fifthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[4] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Same steps with sixthWaypointEnemyArray and flag 5, but with a longer reveal delay.
    /// </summary>
    public virtual void OnSixthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.sixthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[5] = true;
        waypoint.isNextPointActive = false;
        // With an 8 s delay, slot 3 appears at 8 s and slot 7 at 8 + 4 × 6 = 32 s after the wave
        // starts.
        this.InvokeRepeating("EnemyActive", 8f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Same steps with seventhWaypointEnemyArray and flag 6.
    /// </summary>
    public virtual void OnSeventhPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.seventhWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[6] = true;
        waypoint.isNextPointActive = false;
        // Also 8 s, so the reveals run at 8, 14, 20, 26 and 32 s.
        this.InvokeRepeating("EnemyActive", 8f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Same steps with eighthWaypointEnemyArray and flag 7.
    /// </summary>
    public virtual void OnEighthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.eighthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[7] = true;
        waypoint.isNextPointActive = false;
        // Reveals later enemies after 12 s instead of the usual 7 to 9.
        this.InvokeRepeating("EnemyActive", 12f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }


    /// <summary>
    /// Same steps with ninthWaypointEnemyArray and flag 8.
    /// </summary>
    public virtual void OnNinthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.ninthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[8] = true;
        waypoint.isNextPointActive = false;
        // A 9 s delay puts the last reveal, slot 7, at 33 s.
        this.InvokeRepeating("EnemyActive", 9f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Same steps with tenthWaypointEnemyArray and flag 9.
    /// </summary>
    public virtual void OnTenthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.tenthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[9] = true;
        waypoint.isNextPointActive = false;
        // An 8 s delay, so the last reveal comes at 32 s.
        this.InvokeRepeating("EnemyActive", 8f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Same steps with eleventhWaypointEnemyArray and flag 10, the last checkpoint.
    /// </summary>
    public virtual void OnEleventhPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.eleventhWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            if (PlayerPrefs.GetString("Sound") == "False")
            {
                Transform enemyAudio = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                enemyAudio.gameObject.SetActive(false);
            }
            this.enemyWaypoints[j].GetComponent<Animation>().Play("Fire");
        }
        this.isEnemyActive[10] = true;
        waypoint.isNextPointActive = false;
        // A 9 s delay, so the last reveal comes at 33 s.
        this.InvokeRepeating("EnemyActive", 9f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    /// <summary>
    /// Schedules the chosen tank to appear 3 s later; an index past the array is ignored.
    /// </summary>
    public virtual void OnMiniTankActiveIndex(int miniTankActiveIndex)
    {
        // Looping to the length makes an index of 9 or more, or any negative one, match nothing,
        // so no invoke is scheduled.
        for (int i = 0; i < this.miniTankArray.Length; i++)
        {
            if (miniTankActiveIndex == i)
            {
                // Stored in a field, so a second request within 3 s replaces the index and both
                // invokes show the later tank.
                this.tankActiveIndex = i;
                // Invoke takes no argument, so the index has to travel through tankActiveIndex.
                this.Invoke("OnMiniTankActive", 3f);
                break;
            }
        }
    }

    public virtual void OnMiniTankActive()
    {
        // Reads the index at fire time, so a pending call shows whichever tank was requested last.
        this.miniTankArray[this.tankActiveIndex].SetActive(true);
    }

    /// <summary>
    /// Leaves the wave flags, the slot array and any pending OnMiniTankActive untouched, so a tank
    /// requested within 3 s still appears.
    /// </summary>
    public virtual void ResetAll()
    {
        // Restored so the next wave's first EnemyActive call again reveals slot 3.
        this.nextEnemyActive = 4;
        this.CancelInvoke("EnemyActive");
        this.CancelInvoke("StartEffects");
        this.CancelInvoke("StopEffects");
        this.CancelInvoke("AllEnemyDestroy");
        // Cancelling spark here matters because StopEffects, which also cancels it, is itself
        // cancelled above.
        this.CancelInvoke("spark");
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// The static constructor runs before any instance constructor, so the checkpoint count is
    /// already 11 when the flag array is sized.
    /// </summary>
    static CharacterEnemyAI()
    {
        // Eleven matches the eleven wave arrays and the flag indices 0 to 10 used in Update.
        CharacterEnemyAI.NUMBER_OF_CHECKPOINTS = 11;
    }

    /// <summary>
    /// Ranges from 4 to 9 within a wave; it stops at 9 because EnemyActive is cancelled once it
    /// reaches 8.
    /// </summary>
    private int nextEnemyActive;
    private int NUMBER_OF_CHARACTER_ENEMY;
    /// <summary>
    /// A flag goes true when its wave starts and returns to false only in Start, so each wave runs
    /// at most once per Start.
    /// </summary>
    private bool[] isEnemyActive;
    [NonSerialized]
    public static bool isCheckPointsClear;
    [NonSerialized]
    private static int NUMBER_OF_CHECKPOINTS;
    /// <summary>
    /// The current wave's eight enemies; entries turn null when destroyed, which is what
    /// AllEnemyDestroy waits for.
    /// </summary>
    private GameObject[] enemyWaypoints;
    private Texture texPlayerBlood;
    private int animationPlayTimeCount;
    private int animationStopTime;
    private bool isAnimationStop;
    /// <summary>
    /// Written by OnMiniTankActiveIndex and read 3 s later by OnMiniTankActive.
    /// </summary>
    private int tankActiveIndex;
}
