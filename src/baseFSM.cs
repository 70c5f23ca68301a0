using UnityEngine;

/// <summary>
/// Base of the enemy state machines. Start takes the player as target, picks one of the target
/// points at random and calls Initialize; Update runs FSMUpdate.
/// </summary>
public abstract class baseFSM : MonoBehaviour
{
    public Transform[] targetTransform;
    public int randomTransformPoint;
    public float movementSpeed;
    public GameObject target;

    //for spawning
    public float nextFire;
    public float fireRate;

    protected abstract void Initialize();
    protected abstract void FSMUpdate();

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        randomTransformPoint = Random.Range(0, targetTransform.Length);
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        FSMUpdate();
    }
}
