/*
 * A baseFSM state machine that starts in Attack and stays there, logging and moving toward target
 * by movementSpeed * deltaTime on each FSMUpdate; nothing in this class switches to the other,
 * empty states.
 */
using UnityEngine;

public class LittleOctopusFSM : baseFSM
{
    public float timer = 0;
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
        curState = FSMState.Attack;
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
    }

    protected void UpdateChaseState()
    {
    }

    protected void UpdateAttackState()
    {
        Debug.Log("Attacking");
        // MoveTowards never overshoots, so the octopus settles on the target's position instead of
        // passing it.
        Vector3 direction = Vector3.MoveTowards(transform.position, target.transform.position, movementSpeed * Time.deltaTime);
        transform.position = direction;

    }

    protected void UpdateDeadState()
    {
    }
}
