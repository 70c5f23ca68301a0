/*
 * Handles trigger contacts for a jellyfish: touching the player spawns an explosion and sends
 * TakeDamage, and a player bullet scores 10 and removes both objects. Either way the jellyfish is
 * destroyed and SpawnManager.remainingAlive drops by one, letting the next wave start once it
 * reaches 0.
 */
using UnityEngine;

public class JellyfishCollider : MonoBehaviour
{
    public GameObject Spawner;
    public GameObject Player;
    public GameObject explosionPlayer;    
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
            Instantiate(explosionPlayer, other.transform.position, Quaternion.identity, Spawner.transform);
            Debug.Log("Player Hit");
            Destroy(gameObject);
            other.SendMessage("TakeDamage");
            Spawner.GetComponent<SpawnManager>().remainingAlive--;
        }

        if (other.gameObject.CompareTag("Playerbullet"))
        {
            Debug.Log("Player bullet Hit");
            Spawner.GetComponent<SpawnManager>().remainingAlive--;
            Player.GetComponent<PlayerScore>().AddScore(10);
            Destroy(gameObject);
            Destroy(other.gameObject);
        }
    }
}
