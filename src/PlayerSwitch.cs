using UnityEngine;

public class PlayerSwitch : MonoBehaviour
{
    public GameObject waveBoard;

    //for music
    public AudioSource _AudioSource;
    public AudioClip _AudioClip1;
    public AudioClip _AudioClip2;

    // Start is called before the first frame update
    void Start()
    {
        waveBoard = GameObject.FindGameObjectWithTag("Spawnmanager");
        float check = waveBoard.GetComponent<SpawnManager>().waveCount;
        _AudioSource.clip = _AudioClip1;
        _AudioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        // Flips between the two clips every frame and restarts playback each time.
        if (_AudioSource.clip == _AudioClip1)
        {
            _AudioSource.clip = _AudioClip2;
            _AudioSource.Play();
        }
        else
        {
            _AudioSource.clip = _AudioClip1;
            _AudioSource.Play();
        }


    }
}
