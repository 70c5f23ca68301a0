/*
 * Handles trigger contacts for a little octopus: touching the player sends TakeDamage, and a
 * player bullet removes both objects and scores 3. It spawns no explosion and leaves
 * remainingAlive unchanged.
 */
using UnityEngine;

public class LittleOctopusCollider : MonoBehaviour
{
    public GameObject Spawner;
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        Spawner = GameObject.FindGameObjectWithTag("Spawnmanager");
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Debug.Log("Player Hit");
            Destroy(gameObject);
            other.SendMessage("TakeDamage");
        }

        if (other.gameObject.CompareTag("Playerbullet"))
        {
            Debug.Log("Player bullet Hit");
            Destroy(gameObject);
            Destroy(other.gameObject);
            Player.GetComponent<PlayerScore>().AddScore(3);
        }
    }
}
