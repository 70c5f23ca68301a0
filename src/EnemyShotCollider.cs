/*
 * Handles trigger contacts for an enemy shot: hitting the player spawns an explosion under the
 * spawn manager and sends TakeDamage, while a player bullet scores 1 and removes the shot but
 * leaves the bullet. Neither case changes remainingAlive.
 */
using UnityEngine;

public class EnemyShotCollider : MonoBehaviour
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
            // Destroy takes effect at frame end, so the TakeDamage message below is still sent.
            Destroy(gameObject);
            other.SendMessage("TakeDamage");
        }

        if (other.gameObject.CompareTag("Playerbullet"))
        {
            Debug.Log("Player bullet Hit");
            Player.GetComponent<PlayerScore>().AddScore(1);
            Destroy(gameObject);
        }
    }
}
