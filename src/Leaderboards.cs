using UnityEngine;
using UnityEngine.UI;

public class Leaderboards : MonoBehaviour
{
    public Text highscoreplaceholder;
    public int highScore;
    private string highScoreKey = "HighScore";
    // Start is called before the first frame update
    void Start()
    {
        // Shows 0 when nothing has been saved. The key is shared with PlayerScore.
        highScore = PlayerPrefs.GetInt(highScoreKey, 0);
        highscoreplaceholder.text = highScore.ToString();
    }
}
