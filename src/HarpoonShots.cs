/*
 * Fires harpoon prefabs from this object while the left mouse button is held, at most once per
 * fireRate seconds, each rotated to face the cursor. Autofire is a coroutine sharing the same
 * nextFire cooldown with an ammo cap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HarpoonShots : MonoBehaviour
{

    public GameObject harpoons;
    public GameObject harpoonsOrigin;

    public float nextFire;
    public float fireRate;

    //for ammo
    private float maxBullets;
    private float currentBullets;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Autofire());
        currentBullets = 0;
        maxBullets = 5;
    }

    //for shooting towards the direction you've clicked
    void Shoot()
    {
        if (Input.GetKey(KeyCode.Mouse0) && Time.time > nextFire)
        {
            Vector3 objectPos = Camera.main.WorldToScreenPoint(harpoonsOrigin.transform.position);
            // Screen-space vector from the origin to the cursor; Atan2 gives its angle from +x,
            // and the +90 offset turns the harpoon's local down, which HarpoonShotsMovement moves
            // along, onto that vector: cursor straight right gives angle 0, rotation 90, local
            // down pointing +x.
            Vector3 dir = Input.mousePosition - objectPos;
            nextFire = Time.time + fireRate;

            Debug.Log("Shoot");
            Instantiate(harpoons, transform.position, Quaternion.Euler(new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 90)));
        }
    }

    //automatic firing
    IEnumerator Autofire()
    {
        // With no loop, this check runs once per coroutine start and the routine ends after its
        // two-second wait.
        if (Time.time > nextFire && maxBullets > currentBullets)
        {
            Vector3 objectPos = Camera.main.WorldToScreenPoint(harpoonsOrigin.transform.position);
            Vector3 dir = Input.mousePosition - objectPos;
            nextFire = Time.time + fireRate;

            Instantiate(harpoons, this.transform.position, Quaternion.Euler(new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 90)));
            yield return new WaitForSeconds(2);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Shoot();
    }
}
