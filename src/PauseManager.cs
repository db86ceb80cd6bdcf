/*
 * Loads the Menu or Game scene and toggles pause by setting Time.timeScale and switching which UI
 * objects are shown. Each pause call activates or hides all six referenced objects, so every one
 * must be assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseManager : MonoBehaviour
{
    public GameObject pauseCanvas;
    public GameObject btn_pause;
    public GameObject scoreTxt;
    public GameObject gameOvertxt;
    public GameObject btn_pauseMenu;
    public GameObject btn_gameOver;

    public void runToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
    
    public void Pausegame()
    {
        // A time scale of 0 halts scaled time such as Time.deltaTime, and unPauseGame sets it back
        // to 1 and reverses each SetActive.
        Time.timeScale = 0;
        btn_pause.SetActive(false);
        scoreTxt.SetActive(false);
        pauseCanvas.SetActive(true);
        btn_pauseMenu.SetActive(true);
        btn_gameOver.SetActive(false);
        gameOvertxt.SetActive(false);
        
    }

    public void unPauseGame()
    {
        Time.timeScale = 1;
        btn_pause.SetActive(true);
        scoreTxt.SetActive(true);
        pauseCanvas.SetActive(false);
        btn_pauseMenu.SetActive(false);
        btn_gameOver.SetActive(true);
        gameOvertxt.SetActive(true);
        
    }

    public void tryAgain()
    {
        SceneManager.LoadScene("Game");
    }
    
}
