using UnityEngine;

/// <summary>
/// The ship's lives, one per health icon. Each TakeDamage removes an icon; the last one destroys
/// the ship, which saves the high score through PlayerScore.OnDisable.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public int lives = 3;
    public UIManager uiManager;

    void TakeDamage()
    {
        // Hits that land in the frame the ship goes have no icon left to take.
        if (lives <= 0)
        {
            return;
        }
        lives--;
        uiManager.DeductLife(lives);
        if (lives <= 0)
        {
            Destroy(gameObject);
        }
    }
}
