/*
 * Menu actions: reset time scale, load StartScene by name, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public void Awake()
    {
        Time.timeScale = 1;
    }

    public void GameStart()
    {
        SceneManager.LoadScene("StartScene");


    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
