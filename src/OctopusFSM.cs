/*
 * A baseFSM state machine that starts in Chase, moving to targetTransform[randomTransformPoint],
 * then waits delay seconds in StandBy and enters Attack, where it keeps spawning volleys of three
 * jellyfish prefabs at jfSpawnPoint. The volley timing uses nextFire and fireRate inherited from
 * baseFSM.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OctopusFSM : baseFSM
{
    public float timer = 0;
    public GameObject jellyfishSpawn;
    public Transform[] jfSpawnPoint;
    public FSMState curState;

    public enum FSMState
    {
        None,
        StandBy,
        Chase,
        Attack,
        Dead
    }
    public float delay = 5;

    protected override void Initialize()
    {
        curState = FSMState.Chase;
    }

    protected override void FSMUpdate()
    {
  
        switch (curState)
        {
            case FSMState.StandBy:
                UpdateStandbyState();
                break;
            case FSMState.Chase:
                UpdateChaseState();
                break;

            case FSMState.Attack:
                UpdateAttackState();
                break;

            case FSMState.Dead:
                UpdateDeadState();
                break;
        }   
    }

    protected void UpdateStandbyState()
    {
        Debug.Log("On-StandBy");
        // Counts seconds; delay 5 means Attack begins on the first update with timer at 5 or more.
        timer += Time.deltaTime;

        if (timer >= delay)
        {
            curState = FSMState.Attack;
        }
    }
    private IEnumerator delayTime()
    {
        yield return new WaitForSeconds(2);
    }

    protected void UpdateChaseState()
    {
        Debug.Log(randomTransformPoint);
        Vector3 direction = Vector3.MoveTowards(transform.position, targetTransform[randomTransformPoint].position, movementSpeed * Time.deltaTime);

        transform.position = direction;

        // MoveTowards reaches the point exactly once within one step, so this equality does
        // trigger.
        if (transform.position == targetTransform[randomTransformPoint].position)
        {

            curState = FSMState.StandBy;
        }
    }

    protected void UpdateAttackState()
    {
        // One volley every fireRate seconds, one spawn at each spawn point.
        if (Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
            // Fixed at three, so jfSpawnPoint needs at least three entries; indices 0 to 2 are
            // used.
            for (int i = 0; i < 3; ++i)
            {
                //for Runtime Instatiation of Objects
                Instantiate(jellyfishSpawn, jfSpawnPoint[i].position, Quaternion.identity);
            }
        }
    }

    protected void UpdateDeadState()
    {
        // Schedules destruction three seconds later.
        Destroy(this.gameObject, 3.0f);
    }
}
