/*
 * Drives a boss through a per-frame state switch: it moves to the WP object, counts down idleTime,
 * then alternates between the WP_Left and WP_Right objects, calling Attack1 on every frame of
 * those two legs. Projectiles are made children of the boss.
 */
using UnityEngine;

/// <summary>
/// Boss that enters, idles for idleTime, then sweeps between two waypoints while shooting. Each
/// bullet hit in BossCollider lowers currentlife by one.
/// </summary>
public class BossFSM : MonoBehaviour
{
    [SerializeField]
    private BossStates currentState;

    public GameObject waypoint;
    public GameObject waypointLeft;
    public GameObject waypointRight;
    public GameObject targetPlayer;

    //for projectile spawning
    public float nextFire;
    public float fireRate;

    //for movement throughout the screen
    public float moveSpeed;
    public float idleTime;

    public GameObject projectile;

    //boss health
    public float maxlife;
    public float currentlife;

    public enum BossStates
    {
        IDLE,
        MOVE_TO_SCREEN,
        MOVE_LEFT,
        MOVE_RIGHT,
        DEAD
    }

    // Start is called before the first frame update
    void Start()
    {
        // Overrides any inspector value, so the boss always starts with 20 life.
        maxlife = 20;
        currentState = BossStates.MOVE_TO_SCREEN;
        currentlife = maxlife;
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up by tag every frame, replacing inspector values; a missing tag leaves the field
        // null.
        waypoint = GameObject.FindGameObjectWithTag("WP");
        waypointLeft = GameObject.FindGameObjectWithTag("WP_Left");
        waypointRight = GameObject.FindGameObjectWithTag("WP_Right");
        targetPlayer = GameObject.FindGameObjectWithTag("Player");

        switch (currentState)
        {
            case BossStates.MOVE_TO_SCREEN:
                UpdateMoveToScreenState();
                break;
            case BossStates.IDLE:
                UpdateIdleState();
                break;
            case BossStates.MOVE_LEFT:
                UpdateMoveLeftState();
                break;
            case BossStates.MOVE_RIGHT:
                UpdateMoveRightState();
                break;
            case BossStates.DEAD:
                UpdateDeadState();
                break; 
        }
    }

    public virtual void UpdateIdleState()
    { 
        // idleTime is spent in place and never restored, so its inspector value is the whole pause
        // before the first sweep.
        idleTime = idleTime - Time.deltaTime;
        if (idleTime <= 0)
        {
            currentState = BossStates.MOVE_LEFT;
        }

    }

    public virtual void UpdateMoveToScreenState()
    {
        // MoveTowards steps at most moveSpeed * deltaTime without overshooting; moveSpeed 3 at 60
        // fps gives 0.05 units per frame.
        transform.position = Vector2.MoveTowards(transform.position, waypoint.transform.position, moveSpeed * Time.deltaTime);
        if (Vector2.Distance(transform.position, waypoint.transform.position) < 0.5f)
        {
            currentState = BossStates.IDLE;
        }
    }

    public virtual void UpdateMoveLeftState()
    {
        Attack1();
        transform.position = Vector2.MoveTowards(transform.position, waypointLeft.transform.position, moveSpeed * Time.deltaTime);

        // Turning within 0.5 units reverses the sweep without needing to reach the waypoint
        // exactly.
        if (Vector2.Distance(transform.position, waypointLeft.transform.position) < 0.5f)
        {
            currentState = BossStates.MOVE_RIGHT;
        }
    }
    public virtual void UpdateMoveRightState()
    {
        Attack1();
        transform.position = Vector2.MoveTowards(transform.position, waypointRight.transform.position, moveSpeed * Time.deltaTime);

        if (Vector2.Distance(transform.position, waypointRight.transform.position) < 0.5f)
        {
            currentState = BossStates.MOVE_LEFT;
        }
    }
    public virtual void UpdateDeadState()
    {
        Destroy(gameObject);
    }

    void Attack1()
    {
        // ShootProjectile moves nextFire forward on its first successful call, so later calls in
        // the same frame fail the time check and at most one projectile appears per frame.
        for (int i = 0; i < 3; ++i)
        {
            ShootProjectile();
        }
    }

    public void ShootProjectile()
    {
        if (Time.time > nextFire)
        {
            // Example: fireRate 0.4 at Time.time 10.0 sets nextFire to 10.4, so the next shot
            // comes on the first frame after 10.4 s.
            nextFire = Time.time + fireRate;
            //for Runtime Instatiation of Objects
            GameObject created = Instantiate(projectile, transform.position, Quaternion.identity);
            // As a child the projectile follows the boss and can reach this BossFSM through
            // GetComponentInParent, as ProjectileScript does to read targetPlayer.
            created.transform.SetParent(transform);
        }
        
    }
}
