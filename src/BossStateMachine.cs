/*
 * Moves an object toward a waypoint with Lerp at a rate that keeps rising, and spawns a bullet at
 * its position whenever a 300-frame countdown runs out.
 */
using UnityEngine;

public class BossStateMachine : MonoBehaviour
{
    public GameObject waypoint;
    public Transform player;
    public GameObject bullet;
    public Transform enemyPos;
    public float moveTime;

    private float startTime;
    private int cooldown;
    private States currentState;
    private float moveSpeed = 2;

    public enum States
    {
        Move,
        Attack,
    }

    void Start()
    {
        startTime = Time.time;
        currentState = States.Move;
        cooldown = 300;
    }

    // Update is called once per frame
    void Update()
    {
        switch (currentState)
        {
            case States.Move:
                Move();
                break;

            case States.Attack:
                Attack();
                break;
        }

        // Grows linearly with time: moveTime 10 gives 0.5 after 5 s; set after Move, so the first
        // frame's Move uses the initial 2.
        moveSpeed = (Time.time - startTime) / moveTime;
        // Counts frames, not seconds: 300 frames is 5 s at 60 fps.
        cooldown -= 1;
        if (cooldown <= 0)
        {
            Attack();
            cooldown = 300;
        }
    }

    void Move()
    {
        // Covers that fraction of the remaining gap each frame; Lerp clamps t at 1, which snaps to
        // the waypoint.
        transform.position = Vector2.Lerp(transform.position, waypoint.transform.position, moveSpeed * Time.deltaTime);
    }

    void Attack()
    {
        int attackType = UnityEngine.Random.Range(1, 100);
        Shoot();

    }

    void Shoot()
    {
        Instantiate(bullet, transform.position, Quaternion.identity);

    }
}
