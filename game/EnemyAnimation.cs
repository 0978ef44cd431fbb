/*
 * Drives one enemy's behaviour each frame from its GameObject name and tag together with shared
 * static flags on Global. Start caches its own transform, the "target"-tagged object it turns
 * toward and the "blood"-tagged overlay Image. Update casts a ray from target along this enemy's
 * forward to decide whether the player, an object named "PlayerSpawn", is in its line of fire;
 * that sets isHit, the overlay and fire scripts, and then movement is chosen by name: patrol,
 * approach or firing. OnGUI reads isHit to drain Global.currentHealth and play or pause the hit
 * sound, so it depends on Update having set isHit.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyAnimation : MonoBehaviour
{
    /// <summary>
    /// Origin of the line-of-fire ray and of its debug drawing; the ray's direction comes from this
    /// enemy's forward, not from target's.
    /// </summary>
    public GameObject target;
    /// <summary>
    /// Object every enemy turns to face with LookAt; found by the "target" tag in Start and looked
    /// up again in Update only when isFellowPlayer is true and it has become null.
    /// </summary>
    GameObject objDirection;
    RaycastHit hit;
    /// <summary>
    /// Arrival radius for patrol: once within 2 units of the current waypoint, isFinish flips and
    /// the other waypoint becomes the goal.
    /// </summary>
    float attackDist = 2f;
    public GameObject image;
    public AnimationClip moveAnim;
    public AnimationClip attackAnim;
    /// <summary>
    /// Patrol waypoints; isFinish false heads to point1, true heads to point2.
    /// </summary>
    public Transform point1, point2;
    /// <summary>
    /// Serves as both the ray's length and its maximum distance, so by default the player is only
    /// detected within 20 units of target.
    /// </summary>
    public int enemyBulletRange=20;
    public AnimationClip idleAnim;
    /// <summary>
    /// Cached transform used for patrol distances and rotation; Start fills it only if nothing was
    /// assigned.
    /// </summary>
    private Transform me;
    /// <summary>
    /// Patrol direction toggle; it flips each time a waypoint is reached, so the enemy shuttles
    /// between point1 and point2.
    /// </summary>
    bool isFinish;
    public int currentHits;
    public Transform model;
    /// <summary>
    /// Patrol speed in units per second along model's forward; 9 at 60 fps moves 0.15 units per
    /// frame.
    /// </summary>
    public float localSpeed = 9f;
    public GameObject player;
    public float alertDistance;
    public float speed = 2f;
    public Slider mSlider;
    Image bloodImage;
    public float totHit = 1f;
    /// <summary>
    /// Units per second for the direct walk toward player used by "Enemy1" and "Enemy4"; 2 at 60
    /// fps is about 0.033 units a frame.
    /// </summary>
    public float step = 2.0f;
    public bool shootEnemeRange = false;
   /// <summary>
   /// When true, Update refetches objDirection if it is null; tank enemies set it true once any of
   /// them finds the player.
   /// </summary>
   public bool isFellowPlayer = true;
    /// <summary>
    /// Set by Update's raycast and read by OnGUI for the health drain and by the M2P fire block;
    /// cleared whenever the ray misses or hits something other than the player.
    /// </summary>
    public bool isHit = false;
    void Start()
    {
        // Each enemy's Start resets the shared isEnemyFound, so an enemy that starts later clears
        // a found state set by others.
        this.isHit = false;
        Global.isEnemyFound = false;
        if (!this.me) { this.me = this.transform; }
        objDirection = GameObject.FindGameObjectWithTag("target");
        this.bloodImage = GameObject.FindGameObjectWithTag("blood").GetComponent<Image>();
    }
    /// <summary>
    /// OnGUI can run several times per frame, once per GUI event, so the drain below is counted per
    /// event rather than per frame. Starting from 1.0, twelve calls leave -0.02.
    /// </summary>
    void OnGUI()
    {
        if (Global.isFailed) { return;  }
        // Drains when this enemy's ray hits or the shared isBulletHit is set, and each enemy's
        // OnGUI drains on its own, so two hitting enemies drain twice as fast.
        if (((this.isHit) || (Global.isBulletHit)) && !Global.isPause && !Global.isFailed)
        {
            Global.currentHealth -= 0.085f;
            // The sound only starts while health stays above zero; once health reaches zero,
            // nothing here stops a clip that is already playing.
            if ((Global.currentHealth > 0) && (!this.GetComponent<AudioSource>().isPlaying))
            {
                this.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // Any call without a hit pauses the clip, so the sound resumes where it stopped on the
            // next hit.
            this.GetComponent<AudioSource>().Pause();
        }
    }
    void Update()
    {
        // Lerp with t = deltaTime*0.05 covers a small fraction of the remaining gap each frame,
        // about 0.08 percent at 60 fps, so the approach slows as the gap shrinks.
        if (this.transform.gameObject.name == "Enemy" && Global.isMove)
            this.transform.position = Vector3.Lerp(this.transform.position, objDirection.transform.position, Time.deltaTime * 0.05f);
        RaycastHit hit;

        // The ray starts at target's position but points along this enemy's forward, so turning
        // this enemy swings the ray; a hit counts only against a fixed object name.
        if (Physics.Raycast(target.transform.position, this.transform.forward * this.enemyBulletRange, out hit, this.enemyBulletRange))
        {

            if (hit.collider.gameObject.name == "PlayerSpawn")
            {
                // Any enemy whose ray reaches the player shows the overlay, and any enemy whose
                // ray hits something else hides it, so the last enemy updated decides; a ray that
                // hits nothing leaves it unchanged.
                this.bloodImage.enabled = true;

                // A "TowerEnemy" only fires once the shared isEnemyHit flag is set and a
                // "TowerEnemy1" once isEnemyDie is set; every other name enables its fire script
                // as soon as the ray touches the player.
                if (this.transform.gameObject.name == "TowerEnemy" && Global.isEnemyHit)
                {
                    this.isHit = true;
                    this.GetComponent<Animation>().Play("Fire_standing");
                    this.shootEnemeRange = false;
                }
                else if (this.transform.gameObject.name.CompareTo("TowerEnemy") != 0 && this.transform.gameObject.name != "TowerEnemy1")
                {
                    this.isHit = true;
                   
                    this.shootEnemeRange = false;
                    Tank_Fire_Script enFire = GetComponent<Tank_Fire_Script>();
                    if (enFire != null)
                    {
                        enFire.enabled = true;
                    }
                }
                if (this.transform.gameObject.name == "TowerEnemy1" && Global.isEnemyDie)
                {
                    this.isHit = true;
                    Tank_Fire_Script enFire = GetComponent<Tank_Fire_Script>();
                    if (enFire != null)
                    {
                        enFire.enabled = true;
                    }
                    this.GetComponent<Animation>().Play("Fire_standing");
                    this.shootEnemeRange = false;
                    // enFire is only null-checked for enabling, so a "TowerEnemy1" without an
                    // Tank_Fire_Script throws here.
                    transform.LookAt(enFire.transform.position);
                }
                
                // Any "TankEnemy"-tagged enemy that sees the player sets the shared flag; in this
                // class only Start clears it again.
                if (this.transform.gameObject.tag == "TankEnemy")
                {
                    Global.isEnemyFound = true;
                }

            }
            else
            {
                
                    this.isHit = false;
               
                this.bloodImage.enabled = false;
            }

        }
        else
        {
            // A miss clears isHit but leaves the blood overlay as it was.
            this.isHit = false;
        }
        // Once the flag is found, every tank enemy sets isFellowPlayer, and nothing in this class
        // sets it back to false.
        if (this.transform.gameObject.tag == "TankEnemy")
        {
            
            if (Global.isEnemyFound)
            {
                this.isFellowPlayer = true;
            }
        }

        // While the player is not shooting, "Enemy" and "Enemy1" patrol, and "Enemy4" and
        // "TowerEnemy1" follow their own branches below; once Global.isShoot is set, every enemy
        // not named "Enemy4" runs moveEnemyToPlayer and faces the target.
        if (!Global.isShoot && ((this.transform.gameObject.name == "Enemy") || (this.transform.gameObject.name == "Enemy1")))
        {

                // Patrol: turn toward the current waypoint and move forward until within
                // attackDist, then flip isFinish to head for the other waypoint.
                if (!this.isFinish)
                {

                    if (Vector3.Distance(me.position, point1.position) > this.attackDist)
                    {
                        // t = deltaTime*9, about 0.15 at 60 fps, so the turn eases toward the
                        // waypoint over several frames.
                        this.me.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(point1.position - this.me.position), Time.deltaTime * 9);
                        // Keeps only yaw so the enemy stays upright whatever the height difference
                        // to the waypoint.
                        this.me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
                        // Movement follows model's facing, set just above, rather than the exact
                        // waypoint direction.
                        Vector3 fwd = model.TransformDirection(0f, 0, this.localSpeed);
                        gameObject.GetComponent<Rigidbody>().MovePosition(new Vector3(gameObject.GetComponent<Rigidbody>().position.x, gameObject.GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z)
                       + fwd * Time.deltaTime);


                        model.GetComponent<Animation>().Play(this.moveAnim.name);
                    }
                    else
                    {
                        this.isFinish = true;
                    }
                }
                else
                {
                    if (Vector3.Distance(me.position, point2.position) > this.attackDist)
                    {
                        this.me.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(point2.position - this.me.position), Time.deltaTime * 9);
                        this.me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
                        Vector3 fwd = model.TransformDirection(0f, 0, this.localSpeed);
                        gameObject.GetComponent<Rigidbody>().MovePosition(new Vector3(gameObject.GetComponent<Rigidbody>().position.x, gameObject.GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z)
                       + fwd * Time.deltaTime);

                        model.GetComponent<Animation>().Play(this.moveAnim.name);
                    }
                    else
                    {
                        this.isFinish = false;
                    }
                }
        }
        else if (Global.isShoot || (this.transform.gameObject.name != "Enemy4" && this.transform.gameObject.name != "TowerEnemy1"))
        {
                if (this.transform.gameObject.name != "Enemy4")
                {
                    moveEnemyToPlayer();
                }
                if (this.isFellowPlayer)
                {
                    if (objDirection == null)
                    {
                        objDirection = GameObject.FindGameObjectWithTag("target");
                    }

                }
                // objDirection must be non-null here, and the refetch above only runs when
                // isFellowPlayer is true.
                this.transform.LookAt(objDirection.transform.position);

        }

                // Runs after the branches above and independently of them, so with isShoot set an
                // "Enemy4" has already been turned by the LookAt above before this block moves it.
                if (this.transform.gameObject.name == "Enemy4")
                {
                    // Patrols like the others until the shared touchBoundary flag is set, then
                    // chases the player.
                    if (!Global.touchBoundary)
                    {
                        if (!this.isFinish)
                        {
                            if (Vector3.Distance(me.position, point1.position) > this.attackDist)
                            {
                                this.me.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(point1.position - this.me.position), Time.deltaTime * 9);
                                this.me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
                                Vector3 fwd = model.TransformDirection(0f, 0, this.localSpeed);
                                gameObject.GetComponent<Rigidbody>().MovePosition(new Vector3(gameObject.GetComponent<Rigidbody>().position.x, gameObject.GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z)
                               + fwd * Time.deltaTime);


                                model.GetComponent<Animation>().Play(this.moveAnim.name);
                            }
                            else
                            {
                                this.isFinish = true;
                            }
                        }
                        else
                        {
                            if (Vector3.Distance(me.position, point2.position) > this.attackDist)
                            {
                                this.me.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(point2.position - this.me.position), Time.deltaTime * 9);
                                this.me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
                                Vector3 fwd = model.TransformDirection(0f, 0, this.localSpeed);
                                gameObject.GetComponent<Rigidbody>().MovePosition(new Vector3(gameObject.GetComponent<Rigidbody>().position.x, gameObject.GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z)
                               + fwd * Time.deltaTime);

                                model.GetComponent<Animation>().Play(this.moveAnim.name);
                            }
                            else
                            {
                                this.isFinish = false;
                            }
                        }
                    }
                    else
                    {
                        transform.LookAt(objDirection.transform.position);
                        // Walks while more than 20 units away, keeping its own height because only
                        // x and z come from MoveTowards; at 20 or closer it stands and fires. From
                        // 25 units at step 2 it reaches range in 2.5 seconds.
                        if (Vector3.Distance(this.transform.position, player.transform.position) > 20f)
                        {
                            float step = this.step * Time.deltaTime;
                            this.GetComponent<Animation>().Play("Fire_walking");
                            Vector3 fwd = Vector3.MoveTowards(transform.position, player.transform.position, step);
                            // Move our position a step closer to the target.
                            transform.position = new Vector3(fwd.x, transform.position.y, fwd.z);
                         
                        }
                        else
                        {
                            GetComponent<Animation>().Play("Fire_standing");
                        }
                    }

                }
                // Stands and fires at the target once the shared isEnemyDie flag is set; until
                // then it patrols between point1 and point2.
                if (this.transform.gameObject.name == "TowerEnemy1")
                {
                    if (Global.isEnemyDie)
                    {
                        GetComponent<Animation>().Play("Fire_standing");
                        transform.LookAt(objDirection.transform.position);
                    }
                    else
                    {
                        if (!this.isFinish)
                        {
                            if (Vector3.Distance(me.position, point1.position) > this.attackDist)
                            {
                                this.me.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(point1.position - this.me.position), Time.deltaTime * 9);
                                this.me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
                                Vector3 fwd = model.TransformDirection(0f, 0, this.localSpeed);
                                gameObject.GetComponent<Rigidbody>().MovePosition(new Vector3(gameObject.GetComponent<Rigidbody>().position.x, gameObject.GetComponent<Rigidbody>().position.y, gameObject.GetComponent<Rigidbody>().position.z)
                               + fwd * Time.deltaTime);


                                model.GetComponent<Animation>().Play(this.moveAnim.name);
                            }
                            else
                            {
                                this.isFinish = true;
                            }
                        }
                        else
                        {
                            if (Vector3.Distance(me.position, point2.position) > this.attackDist)
                            {
                                this.me.rotation = Quaternion.Slerp(this.model.rotation, Quaternion.LookRotation(point2.position - this.me.position), Time.deltaTime * 9);
                                this.me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
                                Vector3 fwd = model.TransformDirection(0f, 0, this.localSpeed);
                                gameObject.GetComponent<Rigidbody>().MovePosition(new Vector3(gameObject.GetComponent<Rigidbody>().position.x, gameObject.GetComponent<Rigidbody>().position.y, GetComponent<Rigidbody>().position.z)
                               + fwd * Time.deltaTime);

                                model.GetComponent<Animation>().Play(this.moveAnim.name);
                            }
                            else
                            {
                                this.isFinish = false;
                            }
                        }
                    }
                }
                // Comes after the branches above, so while isPlayerRange is set, this replaces any
                // clip started earlier in the frame on this object's Animation.
                if (Global.isPlayerRange)
                {
                    this.GetComponent<Animation>().Play("Fire_standing");
                   
                }

        // Draws the same ray as the raycast so it can be seen in the Scene view.
        Debug.DrawRay(target.transform.position, this.transform.forward * this.enemyBulletRange, Color.red);

        // Unity appends "(Clone)" to instantiated copies, so copies of an object named "M2P" match
        // as well.
        if ((this.transform.gameObject.name == "M2P") ||
              (this.transform.gameObject.name == "M2PB") || (this.transform.gameObject.name == "M2P(Clone)"))
        {
            if (this.isHit)
            {
                // GetComponentInChildren also searches this object, so a fire script on the object
                // or on any child gets enabled.
                Tank_Fire_Script script = this.GetComponentInChildren<Tank_Fire_Script>();
                if (script != null)
                {                      
                    script.enabled = true;
                }
                GetComponent<Animation>().Play("Fire_standing");
            }
        }

    }
    /// <summary>
    /// Only an "Enemy1" moves or changes animation here; every other name returns without effect,
    /// and all names return early when player is unset.
    /// </summary>
    void moveEnemyToPlayer()
    {
        if (player == null)
          {
            return;
        }
        // Uses the same 20-unit stopping distance as the "Enemy4" chase.
        if (Vector3.Distance(this.transform.position, player.transform.position) > 20f && this.transform.gameObject.name == "Enemy1")
        {
            float step = this.step * Time.deltaTime;
            GetComponent<Animation>().Play("Fire_walking");
            Vector3 fwd = Vector3.MoveTowards(transform.position, player.transform.position, step);
            // Move our position a step closer to the target.
            transform.position = new Vector3(fwd.x, transform.position.y, fwd.z);
        }
        else if(this.transform.gameObject.name == "Enemy1")
        {
            GetComponent<Animation>().Play("Fire_standing");
        }
    }

    /// <summary>
    /// Hides the renderer of every object that is both tagged "Part" and named "Flame"; the objects
    /// stay active and only stop rendering.
    /// </summary>
    void disablePartical()
    {
        GameObject[] effects;
        effects = GameObject.FindGameObjectsWithTag("Part");
        foreach (GameObject effect in effects)
        {
            if (effect.name == "Flame")
            {
                effect.GetComponent<ParticleEmitter>().GetComponent<Renderer>().enabled = false;
            }
        }
    }
}
