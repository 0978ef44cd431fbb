using System;
using UnityEngine;

/// <summary>
/// Runs eleven checkpoint waves of eight enemy slots each, with mini tanks, enemy fire, effects and
/// clearance checks.
/// </summary>
[Serializable]
public class CharacterEnemyAI : MonoBehaviour
{
    public PlayerRotation SPlayerRotation;
    public GameObject[] miniTankArray;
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
    public GameObject SparkPrefab;
    public PlayerProperties playerObject;
    public RaycastHit hit;
    public string animationName;
    public CharacterEnemyAI()
    {
        this.nextEnemyActive = 4;
        this.NUMBER_OF_CHARACTER_ENEMY = 8;
        // One flag per checkpoint; a wave is activated only while its flag is false.
        this.isEnemyActive = new bool[CharacterEnemyAI.NUMBER_OF_CHECKPOINTS];
        this.enemyWaypoints = new GameObject[this.NUMBER_OF_CHARACTER_ENEMY];
        this.animationStopTime = 4;
    }

    public virtual void Start()
    {
        // Clears a spark left over from an earlier run before the waves begin.
        bool flag = GameObject.Find("Sparks(Clone)");
        if (flag)
        {
            UnityEngine.Object.Destroy(GameObject.Find("Sparks(Clone)"));
        }
        for (int i = 0; i < CharacterEnemyAI.NUMBER_OF_CHECKPOINTS; i++)
        {
            this.isEnemyActive[i] = false;
        }
    }

    public virtual void Update()
    {
        // The first wave starts on its own after 2 seconds; the later ones wait for
        // waypoint.isNextPointActive.
        bool flag = !this.isEnemyActive[0] && Time.time > 2f;
        if (flag)
        {
            this.OnFirstPointsEnemyActive();
        }
        // Every wave activator except the first clears isNextPointActive, so at most one later
        // wave starts per signal.
        bool flag2 = waypoint.isNextPointActive && !this.isEnemyActive[1] && Time.time > 4f;
        if (flag2)
        {
            this.OnSecondPointsEnemyActive();
        }
        bool flag3 = waypoint.isNextPointActive && !this.isEnemyActive[2];
        if (flag3)
        {
            this.OnMiniTankActiveIndex(0);
            this.OnThirdPointsEnemyActive();
        }
        bool flag4 = waypoint.isNextPointActive && !this.isEnemyActive[3];
        if (flag4)
        {
            this.OnMiniTankActiveIndex(1);
            this.OnForthPointsEnemyActive();
        }
        bool flag5 = waypoint.isNextPointActive && !this.isEnemyActive[4];
        if (flag5)
        {
            this.OnMiniTankActiveIndex(2);
            this.OnFifthPointsEnemyActive();
        }
        bool flag6 = waypoint.isNextPointActive && !this.isEnemyActive[5];
        if (flag6)
        {
            this.OnMiniTankActiveIndex(3);
            this.OnSixthPointsEnemyActive();
        }
        bool flag7 = waypoint.isNextPointActive && !this.isEnemyActive[6];
        if (flag7)
        {
            this.OnMiniTankActiveIndex(4);
            this.OnSeventhPointsEnemyActive();
        }
        bool flag8 = waypoint.isNextPointActive && !this.isEnemyActive[7];
        if (flag8)
        {
            this.OnMiniTankActiveIndex(5);
            this.OnEighthPointsEnemyActive();
        }
        bool flag9 = waypoint.isNextPointActive && !this.isEnemyActive[8];
        if (flag9)
        {
            this.OnMiniTankActiveIndex(6);
            this.OnNinthPointsEnemyActive();
        }
        bool flag10 = waypoint.isNextPointActive && !this.isEnemyActive[9];
        if (flag10)
        {
            this.OnMiniTankActiveIndex(7);
            this.OnTenthPointsEnemyActive();
        }
        bool flag11 = waypoint.isNextPointActive && !this.isEnemyActive[10];
        if (flag11)
        {
            this.OnMiniTankActiveIndex(8);
            this.OnEleventhPointsEnemyActive();
        }
        // Enemy raycast damage is applied every frame, so the damage rate depends on frame rate.
        this.OnFireEnemy();
        bool isPause = PlayerRotation.isPause;
        if (isPause)
        {
            // While paused, each frame sets enemies to the Default pose and hides sparks and
            // flames.
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                bool flag12 = this.enemyWaypoints[i] != null;
                if (flag12)
                {
                    ((Animation)this.enemyWaypoints[i].GetComponent(typeof(Animation))).Play("Default");
                    Transform transform = this.enemyWaypoints[i].transform.Find("Sparks");
                    Transform transform2 = this.enemyWaypoints[i].transform.Find("Flame");
                    transform.gameObject.SetActive(false);
                    transform2.gameObject.SetActive(false);
                    // Enemy audio is hidden here only when sound is on.
                    bool flag13 = PlayerPrefs.GetString("Sound") == "True";
                    if (flag13)
                    {
                        Transform transform3 = this.enemyWaypoints[i].transform.Find("EnemyAudio");
                        transform3.gameObject.SetActive(false);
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
        bool flag = !PlayerRotation.isPause;
        if (flag)
        {
            // At 8 the repetition is cancelled; this call still runs and activates the remaining
            // slots.
            bool flag2 = this.nextEnemyActive >= 8;
            if (flag2)
            {
                this.CancelInvoke("EnemyActive");
            }
            for (int i = 0; i < this.nextEnemyActive; i++)
            {
                bool flag3 = this.enemyWaypoints[i] == null;
                if (flag3)
                {
                    continue;
                }
                else
                {
                    bool activeSelf = this.enemyWaypoints[i].gameObject.activeSelf;
                    if (activeSelf)
                    {
                        continue;
                    }
                    else
                    {
                        this.enemyWaypoints[i].SetActive(true);
                        ((Animation)this.enemyWaypoints[i].GetComponent(typeof(Animation))).Play("Fire");
                    }
                }
            }
            this.nextEnemyActive++;
        }
    }

    /// <summary>
    /// Each active enemy casts a ray toward the main camera from 1 unit above its origin; only a
    /// collider tagged Player takes damage.
    /// </summary>
    public virtual void OnFireEnemy()
    {
        bool flag = !PlayerRotation.isPause;
        if (flag)
        {
            Vector3 vector = default(Vector3);
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                bool flag2 = this.enemyWaypoints[i] == null;
                if (!flag2)
                {
                    bool flag3 = !this.enemyWaypoints[i].activeSelf;
                    if (flag3)
                    {
                        continue;
                    }
                    vector = Camera.main.transform.position - this.enemyWaypoints[i].transform.position;
                    bool flag4 = Physics.Raycast(this.enemyWaypoints[i].transform.position + new Vector3(0f, 1f, 0f), vector, out this.hit);
                    if (flag4)
                    {
                        Vector3 v = this.hit.point - this.enemyWaypoints[i].transform.position;
                        Vector3 v2 = Vector3.Reflect(v, this.hit.normal);
                        Debug.DrawLine(this.enemyWaypoints[i].transform.position, this.hit.point, Color.red);
                        bool flag5 = this.hit.collider.tag == "Player";
                        if (flag5)
                        {
                            // 0.05 health per enemy per frame: three enemies over 60 frames take
                            // 9.
                            this.playerObject.playerHealth -= 0.05f;
                            // The player object is deactivated when its health reaches zero or
                            // below.
                            bool flag6 = !(this.playerObject.playerHealth > 0);
                            if (flag6)
                            {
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
        int num = UnityEngine.Random.Range(0, 8);
        // Cancelled before it is rescheduled so that only one spark repetition runs.
        this.CancelInvoke("spark");
        bool flag = !PlayerRotation.isPause;
        if (flag)
        {
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                bool flag2 = this.enemyWaypoints[i] != null;
                if (flag2)
                {
                    bool flag3 = num == i;
                    if (flag3)
                    {
                        // Only even slots turn their audio on here.
                        bool flag4 = i % 2 == 0 && PlayerPrefs.GetString("Sound") == "True";
                        if (flag4)
                        {
                            Transform transform = this.enemyWaypoints[num].transform.Find("EnemyAudio");
                            transform.gameObject.SetActive(true);
                        }
                        // Range with int arguments excludes the maximum, so num2 is 0 or 1, about
                        // a 50/50 split between resting and firing.
                        int num2 = UnityEngine.Random.Range(0, 2);
                        bool flag5 = ((Animation)this.enemyWaypoints[num].GetComponent(typeof(Animation))).IsPlaying("Dayingonbelt");
                        if (!flag5)
                        {
                            flag5 = ((Animation)this.enemyWaypoints[num].GetComponent(typeof(Animation))).IsPlaying("Dayingonback");
                        }
                        // Dying or running enemies keep their current animation.
                        if (!flag5 && !((Animation)this.enemyWaypoints[i].GetComponent(typeof(Animation))).IsPlaying("Running"))
                        {
                            bool flag6 = num2 == 1;
                            if (flag6)
                            {
                                this.animationName = "Default";
                                ((Animation)this.enemyWaypoints[i].GetComponent(typeof(Animation))).Play(this.animationName);
                                Transform transform2 = this.enemyWaypoints[num].transform.Find("Sparks");
                                Transform transform3 = this.enemyWaypoints[num].transform.Find("Flame");
                                transform2.gameObject.SetActive(false);
                                transform3.gameObject.SetActive(false);
                            }
                            else
                            {
                                this.animationName = "Fire";
                                Transform transform4 = this.enemyWaypoints[num].transform.Find("Sparks");
                                Transform transform5 = this.enemyWaypoints[num].transform.Find("Flame");
                                transform4.gameObject.SetActive(true);
                                transform5.gameObject.SetActive(true);
                                ((Animation)this.enemyWaypoints[i].GetComponent(typeof(Animation))).Play(this.animationName);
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
        int num = UnityEngine.Random.Range(0, 8);
        bool flag = !PlayerRotation.isPause;
        if (flag)
        {
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                bool flag2 = this.enemyWaypoints[i] == null;
                if (flag2)
                {
                    continue;
                }
                else
                {
                    bool flag3 = !this.enemyWaypoints[i].activeSelf;
                    if (flag3)
                    {
                        continue;
                    }
                    else
                    {
                        bool flag4 = this.enemyWaypoints[num] == null;
                        if (flag4)
                        {
                            continue;
                        }
                        else
                        {
                            bool flag5 = !this.enemyWaypoints[num].activeSelf;
                            if (flag5)
                            {
                                continue;
                            }
                            else
                            {
                                bool flag6 = ((Animation)this.enemyWaypoints[num].GetComponent(typeof(Animation))).IsPlaying("Dayingonbelt");
                                if (flag6)
                                {
                                    continue;
                                }
                                else
                                {
                                    flag6 = ((Animation)this.enemyWaypoints[num].GetComponent(typeof(Animation))).IsPlaying("Dayingonback");
                                    if (flag6)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        ((Animation)this.enemyWaypoints[num].GetComponent(typeof(Animation))).Play("Fire");

                                        Transform transform = this.enemyWaypoints[num].transform.Find("Sparks");
                                        Transform transform2 = this.enemyWaypoints[num].gameObject.transform.Find("Flame");
                                        // Direction runs from the fire point to the spark origin;
                                        // it is negated below to travel toward the fire point.
                                        Vector3 normalized = (transform.gameObject.transform.position - this.SPlayerRotation.enemyFirePos.gameObject.transform.position).normalized;
                                        GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.SparkPrefab, transform2.gameObject.transform.position, transform2.gameObject.transform.rotation);
                                        bool flag7 = PlayerPrefs.GetString("Sound") == "True";
                                        if (flag7)
                                        {
                                            Transform transform3 = this.enemyWaypoints[num].transform.Find("EnemyAudio");
                                            transform3.gameObject.SetActive(true);
                                        }
                                        transform2.gameObject.SetActive(true);
                                        ((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).velocity = -normalized * 60;
                                        // Short life: a spark travels at most 42 units.
                                        UnityEngine.Object.Destroy(gameObject, 0.7f);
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
        bool flag = !PlayerRotation.isPause;
        if (flag)
        {
            for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
            {
                bool flag2 = this.enemyWaypoints[i] != null;
                if (flag2)
                {
                    Transform transform = this.enemyWaypoints[i].transform.Find("Sparks");
                    Transform transform2 = this.enemyWaypoints[i].transform.Find("Flame");
                    transform2.gameObject.SetActive(false);
                    transform.gameObject.SetActive(false);
                    Transform transform3 = this.enemyWaypoints[i].transform.Find("EnemyAudio");
                    transform3.gameObject.SetActive(false);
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
        bool flag = this.enemyWaypoints[0] == null && this.enemyWaypoints[1] == null && this.enemyWaypoints[2] == null && this.enemyWaypoints[3] == null && this.enemyWaypoints[4] == null && this.enemyWaypoints[5] == null && this.enemyWaypoints[6] == null && this.enemyWaypoints[7] == null && GameObject.Find("MiniTank") == null;
        if (flag)
        {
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
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.firstWaypointEnemyArray[i];
        }
        // Only the first three enemies start at once; EnemyActive reveals the rest later.
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[0] = true;
        // Repeating calls are added without cancelling; starting a wave before ResetAll stacks
        // duplicates.
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        // Starts at 0 s, so an all-empty wave clears in the same frame it is set up.
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    public virtual void OnSecondPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.secondWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[1] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    public virtual void OnThirdPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.thirdWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[2] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    public virtual void OnForthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.forthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[3] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    public virtual void OnFifthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.fifthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[4] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 7f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    public virtual void OnSixthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.sixthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[5] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 8f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    public virtual void OnSeventhPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.seventhWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[6] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 8f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    public virtual void OnEighthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.eighthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[7] = true;
        waypoint.isNextPointActive = false;
        // Reveals later enemies after 12 s instead of the usual 7 to 9.
        this.InvokeRepeating("EnemyActive", 12f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }


    public virtual void OnNinthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.ninthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[8] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 9f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    public virtual void OnTenthPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.tenthWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[9] = true;
        waypoint.isNextPointActive = false;
        this.InvokeRepeating("EnemyActive", 8f, 6f);
        this.InvokeRepeating("StartEffects", 1f, 0.3f);
        this.InvokeRepeating("StopEffects", 2f, 2f);
        this.InvokeRepeating("AllEnemyDestroy", 0f, 1f);
    }

    public virtual void OnEleventhPointsEnemyActive()
    {
        for (int i = 0; i < this.NUMBER_OF_CHARACTER_ENEMY; i++)
        {
            this.enemyWaypoints[i] = this.eleventhWaypointEnemyArray[i];
        }
        for (int j = 0; j < 3; j++)
        {
            this.enemyWaypoints[j].SetActive(true);
            bool flag = PlayerPrefs.GetString("Sound") == "False";
            if (flag)
            {
                Transform transform = this.enemyWaypoints[j].transform.Find("EnemyAudio");
                transform.gameObject.SetActive(false);
            }
            ((Animation)this.enemyWaypoints[j].GetComponent(typeof(Animation))).Play("Fire");
        }
        this.isEnemyActive[10] = true;
        waypoint.isNextPointActive = false;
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
        for (int i = 0; i < this.miniTankArray.Length; i++)
        {
            bool flag = miniTankActiveIndex == i;
            if (flag)
            {
                // Stored in a field, so a second request within 3 s replaces the index and both
                // invokes show the later tank.
                this.tankActiveIndex = i;
                this.Invoke("OnMiniTankActive", 3f);
                break;
            }
        }
    }

    public virtual void OnMiniTankActive()
    {
        this.miniTankArray[this.tankActiveIndex].SetActive(true);
    }

    public virtual void ResetAll()
    {
        this.nextEnemyActive = 4;
        this.CancelInvoke("EnemyActive");
        this.CancelInvoke("StartEffects");
        this.CancelInvoke("StopEffects");
        this.CancelInvoke("AllEnemyDestroy");
        this.CancelInvoke("spark");
    }

    public virtual void Main()
    {
    }

    static CharacterEnemyAI()
    {
        CharacterEnemyAI.NUMBER_OF_CHECKPOINTS = 11;
    }

    private int nextEnemyActive;
    private int NUMBER_OF_CHARACTER_ENEMY;
    private bool[] isEnemyActive;
    [NonSerialized]
    public static bool isCheckPointsClear;
    [NonSerialized]
    private static int NUMBER_OF_CHECKPOINTS;
    private GameObject[] enemyWaypoints;
    private Texture texPlayerBlood;
    private int animationPlayTimeCount;
    private int animationStopTime;
    private bool isAnimationStop;
    private int tankActiveIndex;
}
