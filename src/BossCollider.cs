/*
 * Handles trigger contacts on a boss: touching the player spawns an explosion under the spawn
 * manager, sends TakeDamage and removes the boss, while each player bullet scores 10, lowers
 * BossFSM.currentlife by one and is destroyed. Either way the boss leaves,
 * SpawnManager.remainingAlive drops by one.
 */
using UnityEngine;

public class BossCollider : MonoBehaviour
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
            // Destroy takes effect at the end of the frame, so the damage message and count update
            // below still run.
            Destroy(gameObject);
            other.SendMessage("TakeDamage");
            Spawner.GetComponent<SpawnManager>().remainingAlive--;
        }

        if (other.gameObject.CompareTag("Playerbullet"))
        {
            Debug.Log("Player bullet Hit");
            Player.GetComponent<PlayerScore>().AddScore(10);
            GetComponent<BossFSM>().currentlife--;
            // currentlife starts at 20 and drops by exactly 1, so the twentieth bullet brings it
            // to 0.
            if (GetComponent<BossFSM>().currentlife == 0)
            {
                Spawner.GetComponent<SpawnManager>().remainingAlive--;
                Destroy(gameObject);
            }
            
            Destroy(other.gameObject);
        }
    }
}
