using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovementScript : MonoBehaviour
{
    public float movementSpeed; 

    private Rigidbody2D rigidBody;

    //x and y axis for movment
    private float xAxis, yAxis;

    // Start is called before the first frame update
    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Movement();

    }

    void Movement()
    {
        xAxis = Input.GetAxis("Horizontal"); //reason for Fixed Updaate is for the ship to not shake
        yAxis = Input.GetAxis("Vertical");

        // GetAxis is smoothed, so speed ramps up to movementSpeed rather than jumping.
        rigidBody.velocity = new Vector2(xAxis * movementSpeed, yAxis * movementSpeed);
        // Keeps the ship within x -6.2 to 6.4 and y -5 to 2, and pins z to 0 after each physics
        // step.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -6.2f, 6.4f), Mathf.Clamp(transform.position.y, -5, 2), 0);

    }
}
