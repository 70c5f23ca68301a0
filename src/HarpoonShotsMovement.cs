using UnityEngine;

/// <summary>
/// Translate uses local space, so the spawn rotation sets the travel direction.
/// </summary>
public class HarpoonShotsMovement : MonoBehaviour
{
    private Rigidbody2D rigidBody;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
    }

    void Movement()
    {
        //this makes the shots appear more downwards;
        transform.Translate(Vector3.down * speed * Time.deltaTime);
    }

    // Update is called once per frame
    void Update()
    {
        Movement();
    }
}
