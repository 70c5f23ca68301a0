using UnityEngine;

public class ProjectileScript : MonoBehaviour
{
    Transform target;
    Vector3 Direction;
    Vector3 NormalizedDirection;
    // Start is called before the first frame update
    void Start()
    {
        // Requires a BossFSM parent, which BossFSM.ShootProjectile sets. The player is read once.
        target = GetComponentInParent<BossFSM>().targetPlayer.transform;
       
        // Direction is fixed at spawn, so the shot flies straight toward where the player was, at
        // 8 units per second.
        Direction = target.position - transform.position;
        NormalizedDirection = Direction.normalized;
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position += NormalizedDirection * 8f * Time.deltaTime;
    }
}
