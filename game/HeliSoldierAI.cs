/*
 * Drives an enemy soldier. While it is farther than attackDist from player and jump is still set,
 * it turns toward player on the y axis and moves forward through its Rigidbody with the move clip
 * looping. Within attackDist it clears jump, freezes its body, plays the run clip and enables
 * AIScriptInvoke while player2 is beyond attackDist. Within runDistance of player2 it faces the
 * object named Player, stops and calls Attack every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliSoldierAI : MonoBehaviour
{
    public HeliSoldierAI()
    {
        attackDist = .1f;
        runDistance = .1f;
        localSpeed = .8f;
        jump = true;
    }

    public virtual void Start()
    {
        tempspeed = localSpeed;
        model.GetComponent<Animation>()[moveAnim.name].wrapMode = WrapMode.Loop;
        model.GetComponent<Animation>()[attackAnim.name].wrapMode = WrapMode.Once;
    }

    public virtual void Update()
    {
        Vector3 direction;

        // jump only ever goes false below, so once the soldier has reached attackDist it never
        // resumes the approach, even if player moves away.
        if (Vector3.Distance(model.position, player.position) > attackDist && jump)
        {
            if (model.GetComponent<Animation>().IsPlaying("Daying_on_belt") || model.GetComponent<Animation>().IsPlaying("Daying_squat") || model.GetComponent<Animation>().IsPlaying("Daying_on_back"))
            {
                model.GetComponent<Animation>().Stop(moveAnim.name);
            }
            else
            {
                model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
                // Zeroing pitch and roll keeps the soldier upright when the player is above or
                // below it.
                model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
                // localSpeed is in units per second along the model's forward axis. At the default
                // 0.8, one frame at 60 fps moves about 0.013 units.
                direction = model.TransformDirection(0, 0, localSpeed);
                GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x, GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z) + direction * Time.deltaTime);
                model.GetComponent<Animation>().Play(moveAnim.name);
            }
        }
        if (Vector3.Distance(model.position, player.position) <= attackDist)
        {
            jump = false;
            model.GetComponent<Animation>().Stop(moveAnim.name);
            model.GetComponent<Animation>().Play(runAnim.name);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            if (Vector3.Distance(model.position, player2.position) > attackDist)
                AIScriptInvoke.enabled = true;
            if (Vector3.Distance(model.position, player2.position) <= runDistance)
            {
                // Attack casts its ray toward checkHitByEnemy, so it is assigned here before
                // Attack runs. Reading transform throws if Player or Capsule is not found.
                target = GameObject.Find("Player").transform;
                Vector3 dir = target.position - transform.position;
                Quaternion targetRotation = Quaternion.LookRotation(dir * 2.0F);
                checkHitByEnemy = GameObject.Find("Capsule").transform;
                // Zeroing the quaternion's x and z keeps only its yaw. Scaling dir by 2 does not
                // change the look direction.
                targetRotation.x = 0;
                targetRotation.z = 0;
                transform.rotation = targetRotation;
                this.localSpeed = 0;
                model.GetComponent<Animation>().Stop(runAnim.name);
                this.Attack();
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            }
        }
    }

    /// <summary>
    /// Runs every frame while in range. A flame is spawned only when neither the attack clip nor a
    /// death clip is playing, and it is destroyed 0.07 seconds later.
    /// </summary>
    public virtual void Attack()
    {
        GameObject Flames = null;
        if (!model.GetComponent<Animation>().IsPlaying(attackAnim.name) && !model.GetComponent<Animation>().IsPlaying("Daying_on_belt") && !model.GetComponent<Animation>().IsPlaying("MRG_Daying_squat") && !model.GetComponent<Animation>().IsPlaying("Daying_squat"))
            Flames = Instantiate(flame, posGo.transform.position, posGo.transform.rotation);
        model.GetComponent<Animation>()[attackAnim.name].layer = 1;
        model.GetComponent<Animation>().Play(attackAnim.name);
        Destroy(Flames, 0.07f);
        model.GetComponent<Animation>().Stop(idleAnim.name);
        GetComponent<Animation>().CrossFade(idleAnim.name, 0.2f);
        Vector3 direction = checkHitByEnemy.transform.position - transform.position;
        RaycastHit hit = default(RaycastHit);
        int randNo = UnityEngine.Random.Range(0, 5);
        // The ray goes from this object's origin toward checkHitByEnemy. A hit on a Player-tagged
        // collider only draws debug lines: red to the hit point and green along the reflected
        // direction.
        if (Physics.Raycast(transform.position, direction, out hit))
        {
            if (hit.collider.tag == "Player")
            {
                Vector3 p1to2 = hit.point - transform.position;
                Vector3 d = Vector3.Reflect(p1to2, hit.normal);
                Debug.DrawLine(transform.position, hit.point, Color.red);
                Debug.DrawRay(hit.point, d, Color.green);
            }
        }
    }

    public float attackDist;

    public float runDistance;

    public Transform player;

    public Transform player2;

    public Transform target;

    public Transform checkHitByEnemy;

    public AnimationClip moveAnim;

    public AnimationClip attackAnim;

    public AnimationClip idleAnim;

    public AnimationClip runAnim;

    public AudioClip zombieFootStep;

    public AudioClip zombieAttack1;

    public AudioClip zombieAttack2;

    public Transform model;

    private float tempspeed;

    public float localSpeed;

    public bool jump;

    public GameObject flame;

    public GameObject rocketPostion;

    public Transform posGo;

    public EnemyAnimation AIScriptInvoke;
}
