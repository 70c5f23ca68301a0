using UnityEngine;

public class Lifetime : MonoBehaviour
{
    public float lifeDuration;

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, but the first scheduled destroy wins, so the object goes lifeDuration
        // seconds after its first Update.
        Destroy(gameObject, lifeDuration);
    }
}
