// Plays the engine's part for one run of the game scene and prints what the scripts did.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Every GameObject joins Engine.objects when it is built, so each helper call also puts a new
    /// object in the scene; Label adds the TMP_Text the UI writes to.
    /// </summary>
    static GameObject Obj(string name) => new GameObject(name);
    static TMP_Text Label(string name) => Obj(name).AddComponent<TMP_Text>();

    public static void Main()
    {
        GameObject prefab = Obj("Runner");
        prefab.tag = "Player";
        // Without this removal, FindGameObjectWithTag below would return the prefab, the first
        // tagged object in the list, rather than the copy the spawner makes during Load.
        Engine.objects.Remove(prefab); // a prefab is an asset, not in the scene
        Obj("PlayerSpawner").AddComponent<PlayerSpawner>().players = new[] { prefab };
        GameObject cam = Obj("Main Camera");
        cam.transform.position = new Vector3(0, 3, -6);
        cam.AddComponent<CameraFollow>();
        Obj("WorldCurver").AddComponent<WorldCurver>();

        GameObject overlay = Obj("FadeOverlay");
        Animator anim = overlay.AddComponent<Animator>();
        overlay.AddComponent<fadeInside>();
        // Engine.Load and Engine.Frame skip inactive objects, so the overlay gets no messages
        // until the fade switches it on.
        overlay.SetActive(false);
        GameManager manager = Obj("GameManager").AddComponent<GameManager>();
        manager.musica = manager.gameObject.AddComponent<AudioSource>();
        manager.musicaMenu = new AudioClip();

        UIManager ui = Obj("UIManager").AddComponent<UIManager>();
        ui.lifeHearts = new[] { Obj("Heart1"), Obj("Heart2"), Obj("Heart3") };
        ui.coinText = Label("Coins");
        ui.coinTextPause = Label("Coins");
        ui.pizzaText = Label("Pizza");
        ui.pizzaTextPause = Label("Pizza");
        ui.scoreText = Label("Score");
        ui.scoreTextPause = Label("Score");
        // Pointing scoreTxt at the score label's own object means hiding scoreTxt on pause hides
        // that label.
        ui.scoreTxt = ui.scoreText.gameObject;
        ui.pauseCanvas = Obj("PauseCanvas");
        ui.btn_pause = Obj("Pause");
        ui.gameOvertxt = Obj("GameOver");
        ui.btn_pauseMenu = Obj("Menu");
        ui.btn_gameOver = Obj("GameOver");
        ui.fade = Obj("Fade");
        ui.fade.AddComponent<fade>()._fadeObj = overlay;

        Engine.Load();
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        for (int frame = 1; frame <= 5; frame++)
        {
            // The player moves before each Frame so the camera's update sees the new z; the camera
            // keeps its starting gap of 6, so frame 1 prints player z 1 and camera z -5.
            player.position = player.position + new Vector3(0, 0, 1);
            Engine.Frame(0.1f);
            Console.WriteLine($"frame {frame}: player z {player.position.z}, camera z {cam.transform.position.z}");
        }
        // The curver writes this shader global every frame; left at its default, it prints 0.01.
        Console.WriteLine("curve strength: " + Shader.GetGlobalFloat("_CurveStrength"));

        ui.UpdateCoins(12);
        ui.UpdatePizza(3);
        ui.UpdateScore(42);
        // Two lives leave the first two hearts on and the third off; the score reads "42 m." on
        // the HUD and "Score: 42 m." on the pause screen.
        ui.UpdateLives(2);
        string hearts = string.Join(" ", Array.ConvertAll(ui.lifeHearts, h => h.activeSelf ? "on" : "off"));
        Console.WriteLine($"HUD: coins {ui.coinText.text}, pizza {ui.pizzaText.text}, {ui.scoreText.text}, {ui.scoreTextPause.text}, hearts {hearts}");
        ui.Pausegame();
        Console.Write($"paused: timeScale {Time.timeScale}, pause screen {ui.pauseCanvas.activeSelf}; ");
        ui.unPauseGame();
        Console.WriteLine($"resumed: timeScale {Time.timeScale}, pause screen {ui.pauseCanvas.activeSelf}");

        ui.runToMenu();
        // The fade clip never plays here, so its event is called by hand; runToMenu set level 0,
        // so this asks SceneManager for scene 0.
        overlay.GetComponent<fadeInside>().fadeToLevel(); // the clip's event
        Console.WriteLine($"menu: fade {anim.playing}, menu music playing {manager.musica.isPlaying}, scene asked for {SceneManager.requested}");
    }
}
