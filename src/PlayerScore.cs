using UnityEngine;

public class PlayerScore : MonoBehaviour
{
    public int score;
    public int highScore;
    private string highScoreKey = "HighScore";

    // Start is called before the first frame update
    void Start()
    {
        highScore = PlayerPrefs.GetInt(highScoreKey, 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AddScore(int points)
    {
        score += points;
    }

    /// <summary>
    /// Saves only when this object is disabled or destroyed and the score beats the stored one. The
    /// key must match the one in Leaderboards.
    /// </summary>
    private void OnDisable()
    {
        if (score > highScore)
        {
            PlayerPrefs.SetInt(highScoreKey, score);
            PlayerPrefs.Save();
        }
    }
}
