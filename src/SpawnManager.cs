/*
 * Runs the wave loop: each frame it shows the wave number and remainingAlive, and once that count
 * is 0 it waits waitToWave seconds and starts the next wave. Every fifth wave spawns one random
 * boss with the second music clip; other waves spawn monsterCount enemies, one per spawnInterval,
 * with the first clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class SpawnManager : MonoBehaviour
{

    //for wave text
    public Text waveText;
    public Text enemyRemainingText;

    public GameObject[] enemyRoster;
    public GameObject[] bossRoster;
    public int monsterCount;


    public int waveCount;
    public int remainingAlive;
    public Transform spawnPoint;
    public float waitToWave;

    bool bossWave;

    public float spawnTime;
    public float spawnInterval;
    public float bossWaveNum = 5;

    //music
    public AudioSource _AudioSource;
    public AudioClip _AudioClip1;
    public AudioClip _AudioClip2;


    // Start is called before the first frame update
    void Start()
    {
        _AudioSource.clip = _AudioClip1;
        _AudioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        waveText.text = "Wave " + waveCount;
        enemyRemainingText.text = "Enemies left: " + remainingAlive;

        //if there are no remaining enemies alive after the player has killed all enemies, the game will wait and then continue to the next wave
        if (remainingAlive == 0)
        {
            // spawnTime grows below while the field is empty and is reset to 0 when a wave starts,
            // so each gap lasts about waitToWave seconds.
            if (waitToWave <= spawnTime)
            {
                waveCount++;
                // Also grows on boss waves: starting at 0, waves 1 to 4 spawn 1 to 4 enemies and
                // wave 6 spawns 6.
                monsterCount++;

                //count to five waves before there is a boss battle 
                if (waveCount != bossWaveNum)
                {
                    // Play restarts only when the clip actually changes, so music continues across
                    // consecutive normal waves.
                    if (_AudioSource.clip == _AudioClip2)
                    {
                        _AudioSource.clip = _AudioClip1;
                        _AudioSource.Play();

                    }
                    _AudioSource.clip = _AudioClip1;

                    spawnTime = 0;
                    StartCoroutine(SpawnWave());
                }
                else
                {

                    if (_AudioSource.clip == _AudioClip1)
                    {
                        _AudioSource.clip = _AudioClip2;
                        _AudioSource.Play();

                    }
                    spawnTime = 0;
                    SpawnBoss();
                    bossWaveNum = bossWaveNum + 5;
                }
            }
            else
            {
                spawnTime += Time.deltaTime;
            }
        }
    }
    IEnumerator SpawnWave()
    {
        for (int i = 0; i < monsterCount; ++i)
        {
            // Waves 1 to 4 override the random pick with indices 0, 3, 2 and 1, so enemyRoster
            // needs at least four entries.
            int enemyRosterIndex = Random.Range(0, enemyRoster.Length);
            if (waveCount == 1)
            {
                enemyRosterIndex = 0;
            }
            if (waveCount == 2)
            {
                enemyRosterIndex = 3;
            }
            if (waveCount == 3)
            {
                enemyRosterIndex = 2;
            }
            if (waveCount == 4)
            {
                enemyRosterIndex = 1;
            }

            // Integer Random.Range excludes its maximum, so x is a whole number from -8 to 7.
            Instantiate(enemyRoster[enemyRosterIndex], new Vector2(Random.Range(-8, 8), spawnPoint.position.y), Quaternion.identity);
            remainingAlive++;
            yield return new WaitForSeconds(spawnInterval);

        }


    }

    public void DeductRemainingAlive(int count)
    {
        // Overshooting leaves remainingAlive negative, which never matches the == 0 check in
        // Update.
        remainingAlive -= count;
    }

    public void SpawnBoss()
    {
        int bossRosterIndex = Random.Range(0, bossRoster.Length);

        Instantiate(bossRoster[bossRosterIndex], new Vector2(Random.Range(-8, 8), spawnPoint.position.y), Quaternion.identity);
        remainingAlive++;


    }
}
