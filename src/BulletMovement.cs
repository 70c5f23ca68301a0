using UnityEngine;

public class BulletMovement : MonoBehaviour
{
    public GameObject player;
    public float moveTime;

    private float startTime;
    private float moveSpeed;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
        // Overrides any Inspector value. Speed is elapsed time / 0.25, so 1 second after spawning
        // the bullet moves at 4 units per second.
        moveTime = 0.25f;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    void Move()
    {
        // Re-aims forward at the player every frame, so the bullet homes in on the player.
        transform.LookAt(player.transform);
        moveSpeed = (Time.time - startTime) / moveTime;

        transform.position += transform.forward * moveSpeed * Time.deltaTime;
    }
}
