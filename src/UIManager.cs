/*
 * Writes game values into the HUD and pause-screen texts, hides heart icons as lives fall, and
 * drives the pause, game-over and scene-change UI. Each count goes to both an in-game and a
 * pause-screen text, so either view is current. Scene changes call fadeToLevel on the fade object
 * with 0 for the menu and 1 for a retry.
 */
using UnityEngine;
using TMPro;

public class UIManager : MonoBehaviour
{
    public GameObject[] lifeHearts;
    public TMP_Text coinText;
    public TMP_Text pizzaText;
    public GameObject gameOverPanel;
    public TMP_Text scoreText;
    public TMP_Text pizzaTextPause;
    public TMP_Text coinTextPause;
    public TMP_Text scoreTextPause;
    public GameObject pauseCanvas;
    public GameObject btn_pause;
    public GameObject scoreTxt;
    public GameObject gameOvertxt;
    public GameObject btn_pauseMenu;
    public GameObject btn_gameOver;
    public GameObject lifeImg;
    public GameObject fade;

    public void UpdateLives(int lives){

        // Hearts are only hidden here and never shown again; for 3 or more lives nothing changes,
        // and indices 0 to 2 must exist in lifeHearts.
        if(lives == 1)
        {
            lifeHearts[1].SetActive(false);
            lifeHearts[2].SetActive(false);
        }
        if(lives == 2)
        {
            lifeHearts[2].SetActive(false);
        }       
        if(lives ==0){          
            lifeHearts[1].SetActive(false);
            lifeHearts[2].SetActive(false);
            lifeHearts[0].SetActive(false);
        }  
        
    }

    public void UpdatePizza(int pizza){
        pizzaText.text = pizza.ToString();
        pizzaTextPause.text = pizza.ToString();
    }

    public void UpdateCoins(int coin){
        coinText.text = coin.ToString();
        coinTextPause.text = coin.ToString();
    }

    public void UpdateScore(int score){
        // A score of 42 reads "42 m." on the HUD and "Score: 42 m." on the pause screen.
        scoreText.text = score.ToString() + " m.";
        scoreTextPause.text = "Score: " + score.ToString() + " m.";
    }

    public void runToMenu()
    {

        // Chamo o script fade para fazer a animação de fade-in e aplico o número 0 ( menu)
        this.fade.GetComponent<fade>().fadeToLevel(0);

        //Musica back
        GameManager.gm.TocarMusicaMenu();
    }

    public void Pausegame()
    {
        // Freezes scaled time, hides the pause button, score and game-over objects and shows the
        // pause canvas; unPauseGame reverses each of these steps.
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

    public void gameOver()
    {
        // Hides only the pause button, score and life image; gameOverPanel is left as it is.
        btn_pause.SetActive(false);
        scoreTxt.SetActive(false);
        lifeImg.SetActive(false);
    }

    public void tryAgain()
    {
        // Passes level 1 to the fade component, where runToMenu passes 0.
        this.fade.GetComponent<fade>().fadeToLevel(1);
    }
}
