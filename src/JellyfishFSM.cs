/*
 * A baseFSM state machine that starts in Chase, moving to targetTransform[randomTransformPoint],
 * switches to StandBy on arrival, waits delay seconds there, then attacks by moving straight at
 * target until it is gone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JellyfishFSM : baseFSM
{
    public float timer = 0;
    public FSMState curState;
    public enum FSMState
    {
        None,
        StandBy,
        Chase,
        Attack
    }
    public float delay = 5;

    protected override void Initialize()
    {
        curState = FSMState.Chase;
    }

    protected override void FSMUpdate()
    {
  
        // None has no case, so that state does nothing.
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

        }
    }

    protected void UpdateStandbyState()
    {
        // Accumulated seconds; with delay 5 the switch to Attack happens on the first update where
        // timer reaches 5.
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
        
        Vector3 direction = Vector3.MoveTowards(transform.position, targetTransform[randomTransformPoint].position, movementSpeed * Time.deltaTime);

        transform.position = direction;

        // MoveTowards lands exactly on the point once within one step, so this equality is reached
        // rather than skipped.
        if (transform.position == targetTransform[randomTransformPoint].position)
        {

            curState = FSMState.StandBy;
        }
        
    }

    protected void UpdateAttackState()
    {    
        // A destroyed or missing target removes the jellyfish; return keeps the move below from
        // reading target.
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }
        Vector3 direction = Vector3.MoveTowards(transform.position, target.transform.position, movementSpeed * Time.deltaTime);
        transform.position = direction;

    }
}
