/*
 * Waits until the boss comes within 0.4 units, then swings this object back and forth between
 * leftWall and rightWall, reversing within 0.8 units of each.
 */
using UnityEngine;

public class WaypointMovement : MonoBehaviour
{
    public GameObject boss;
    public Transform leftWall;
    public Transform rightWall;
    public float moveTime;

    private float startTime;
    private States currentState;
    private float moveSpeed = 1;

    public enum States {Idle, MoveLeft, MoveRight}

    void Start()
    {
        startTime = Time.time;
        currentState = States.Idle;
    }

    // Update is called once per frame
    void Update()
    {
        switch (currentState)
        {
            case States.Idle:
                Idle();
                break;

            case States.MoveLeft:
                MoveLeft();
                break;

            case States.MoveRight:
                MoveRight();
                break;
        }
    }

    void Idle()
    {
        Debug.Log(Vector2.Distance(transform.position, boss.transform.position));
        if (Vector2.Distance(transform.position, boss.transform.position) < 0.4f)
        {
            currentState = States.MoveLeft;
        }
    }

    void MoveLeft()
    {
        // SlerpUnclamped treats both positions as vectors from the world origin, so the path arcs
        // around it; t = deltaTime covers about 1.6% of the remaining way per frame at 60 fps,
        // slowing near the wall.
        transform.position = Vector3.SlerpUnclamped(transform.position, leftWall.transform.position, moveSpeed * Time.deltaTime);
        Debug.Log(Vector2.Distance(transform.position, leftWall.transform.position));
        // Each step is a fraction of the remaining gap, so the position only approaches the wall
        // and a distance threshold is needed to turn.
        if (Vector2.Distance(transform.position, leftWall.transform.position) < 0.8f)
        {
            currentState = States.MoveRight;   
        }
    }

    void MoveRight()
    {
        transform.position = Vector3.SlerpUnclamped(transform.position, rightWall.transform.position, moveSpeed * Time.deltaTime);
        Debug.Log(Vector2.Distance(transform.position, rightWall.transform.position));
        if (Vector2.Distance(transform.position, rightWall.transform.position) < 0.8f)
        {
            currentState = States.MoveLeft;
        }
    }
}
