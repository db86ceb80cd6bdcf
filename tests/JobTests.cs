/*
 * Drives the game's scripts through the stub engine and asserts on what they leave behind:
 * positions, rotations, active flags, label texts, playing clips, Time.timeScale, shader globals
 * and the scene asked of SceneManager. Wired builds a component with its own GameObject and
 * TMP_Text fields filled in; UIWithFade adds an inactive overlay carrying the fade scripts, and
 * PlayerAndCamera builds a tagged player and a following camera and runs Engine.Load. Some tests
 * run Load and Frame; others call methods or send messages directly. Random scripts are called
 * many times so every outcome shows up.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One test a job of shared/JOBS.md, with its branches. Each starts from an empty scene and timeScale 1.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one; the object list
    /// and timeScale are static and would otherwise carry over.
    /// </summary>
    public JobTests()
    {
        Engine.objects.Clear();
        Time.timeScale = 1;
    }

    // Sets each GameObject and TMP_Text field to a new object, as the editor would.
    static T Wired<T>() where T : Component, new()
    {
        T c = new GameObject(typeof(T).Name).AddComponent<T>();
        // DeclaredOnly limits this to T's own public fields; arrays such as lifeHearts stay null,
        // so tests that need them set them.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (f.FieldType == typeof(GameObject))
            {
                // Each field gets a separate object named after it, so one field's active flag
                // never stands in for another's.
                f.SetValue(c, new GameObject(f.Name));
            }
            else if (f.FieldType == typeof(TMP_Text))
            {
                f.SetValue(c, new GameObject(f.Name).AddComponent<TMP_Text>());
            }
        }
        return c;
    }

    static UIManager UIWithFade(out GameObject overlay)
    {
        UIManager ui = Wired<UIManager>();
        overlay = new GameObject("overlay");
        overlay.AddComponent<Animator>();
        overlay.AddComponent<fadeInside>();
        overlay.SetActive(false);
        ui.fade.AddComponent<fade>()._fadeObj = overlay;
        return ui;
    }

    static Transform PlayerAndCamera(out GameObject cam)
    {
        // Made before Engine.Load so it is already in the scene, tagged Player, when the camera
        // gets Awake and Start.
        GameObject player = new GameObject("player") { tag = "Player" };
        cam = new GameObject("camera");
        cam.transform.position = new Vector3(0, 3, -6);
        cam.AddComponent<CameraFollow>();
        Engine.Load();
        return player.transform;
    }

    [Fact]
    public void SpawnerPlacesACopyOfTheFirstPlayer()
    {
        GameObject prefab = new GameObject("runner") { tag = "Player" };
        // With the prefab out of the scene, the tagged object found after Load can only be the
        // spawner's copy.
        Engine.objects.Remove(prefab);
        PlayerSpawner spawner = new GameObject("spawner").AddComponent<PlayerSpawner>();
        spawner.transform.position = new Vector3(1, 0, 5);
        spawner.players = new[] { prefab };
        Engine.Load();
        GameObject found = GameObject.FindGameObjectWithTag("Player");
        Assert.NotSame(prefab, found);
        Assert.Equal((1f, 5f), (found.transform.position.x, found.transform.position.z));
    }

    [Fact]
    public void CameraFollowsZOnly()
    {
        Transform player = PlayerAndCamera(out GameObject cam);
        player.position = new Vector3(3, 1, 10);
        Engine.Frame(0.02f);
        // With the player at (3, 1, 10), the camera keeps x 0 and y 3 and tracks z only: 10 - 6 =
        // 4.
        Assert.Equal((0f, 3f, 4f), (cam.transform.position.x, cam.transform.position.y, cam.transform.position.z));
    }

    [Fact]
    public void ShakeLastsItsDurationThenRestores()
    {
        Transform player = PlayerAndCamera(out GameObject cam);
        Engine.Frame(0.25f);
        // Four frames of 0.25 s make 1 s: on frames 1 to 3 the camera is off (0, 0.8) in x or y,
        // with y within 0.5 of 0.8; on frame 4 it sits exactly at (0, 0.8). Throughout, z follows
        // the player at frame - 6.
        cam.GetComponent<CameraFollow>().callShake(1, 2);
        for (int frame = 1; frame <= 4; frame++)
        {
            player.position = new Vector3(0, 0, frame);
            Engine.Frame(0.25f);
            Vector3 p = cam.transform.localPosition;
            Assert.Equal(frame - 6, p.z);
            Assert.True(System.Math.Abs(p.y - 0.8f) <= 0.5f);
            Assert.Equal(frame == 4, p.x == 0 && p.y == 0.8f);
        }
    }

    [Fact]
    public void PositionLaneUsesAllThreeLanesAndOnlyALeftCarTurns()
    {
        ChangeLane car = new GameObject("car").AddComponent<ChangeLane>();
        ChangeLane other = new GameObject("other").AddComponent<ChangeLane>();
        car.isCar = true;
        car.transform.position = new Vector3(0, 1, 7);
        HashSet<float> lanes = new HashSet<float>();
        float expected = 0;
        // With 300 picks, a lane that is never chosen is all but impossible: about (2/3)^300 for
        // any one lane.
        for (int i = 0; i < 300; i++)
        {
            car.PositionLane();
            other.PositionLane();
            lanes.Add(car.transform.position.x);
            // Each pick of the left lane, x -3, turns the car a further 180 degrees about y, so
            // two left picks bring it back to 0.
            expected = car.transform.position.x == -3 ? (expected + 180) % 360 : expected;
            Assert.Equal(expected, car.transform.eulerAngles.y);
            Assert.Equal(0, other.transform.eulerAngles.y);
            // Lane changes move x only; the car keeps y 1 and z 7.
            Assert.Equal((1f, 7f), (car.transform.position.y, car.transform.position.z));
        }
        Assert.Equal(new[] { -3f, 0f, 3f }, lanes.OrderBy(x => x));
    }

    [Fact]
    public void CoinIsClearedOnlyByAnObstacle()
    {
        ChangeLane coin = new GameObject("coin").AddComponent<ChangeLane>();
        coin.isCoin = true;
        // An untagged floor leaves the coin active; only a hit from an object tagged obstacle
        // switches it off.
        coin.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("floor") });
        Assert.True(coin.gameObject.activeSelf);
        coin.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("wall") { tag = "obstacle" } });
        Assert.False(coin.gameObject.activeSelf);
    }

    [Fact]
    public void WorldCurveFollowsCurveStrength()
    {
        WorldCurver curver = new GameObject("curver").AddComponent<WorldCurver>();
        Engine.Load();
        Engine.Frame(0.02f);
        // After one frame the global holds the default strength, 0.01; a changed field shows up on
        // the next frame.
        Assert.Equal(0.01f, Shader.GetGlobalFloat("_CurveStrength"));
        curver.curveStrength = -0.05f;
        Engine.Frame(0.02f);
        Assert.Equal(-0.05f, Shader.GetGlobalFloat("_CurveStrength"));
    }

    [Fact]
    public void CollectedCoinFliesToTheHudAndIsDestroyed()
    {
        new GameObject("obgHUDCoin").transform.position = new Vector3(0, 10.3f, 0);
        GameObject coin = new GameObject("coin");
        coin.AddComponent<coinConif>();
        Engine.Load();
        for (int frame = 1; frame <= 3; frame++)
        {
            Engine.Frame(0.1f);
            // The coin rises 2.5 per 0.1 s frame (2.5, 5, 7.5) and shrinks below scale 0.4; it
            // stays in the scene until the fourth frame destroys it.
            Assert.Equal(2.5f * frame, coin.transform.position.y, 4);
        }
        Assert.True(coin.transform.localScale.x < 0.4f);
        Assert.Contains(coin, Engine.objects);
        Engine.Frame(0.1f);
        Assert.DoesNotContain(coin, Engine.objects);
    }

    [Fact]
    public void DogBarksAndHornPicksAnyClipOnlyForThePlayer()
    {
        dogSound dog = new GameObject("dog").AddComponent<dogSound>();
        dog.isDog = true;
        dog.dog = dog.gameObject.AddComponent<AudioSource>();
        dogSound car = new GameObject("car").AddComponent<dogSound>();
        car.buzina = car.gameObject.AddComponent<AudioSource>();
        car.buzinas = new List<AudioClip> { new AudioClip(), new AudioClip() };
        Collider player = new GameObject("player") { tag = "Player" }.AddComponent<Collider>();
        car.gameObject.SendMessage("OnTriggerEnter", new GameObject("cat").AddComponent<Collider>());
        Assert.False(car.buzina.isPlaying);
        dog.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(dog.dog.isPlaying);
        HashSet<AudioClip> played = new HashSet<AudioClip>();
        // Fifty player hits with two clips: the chance that one clip is never picked is 2 ×
        // 0.5^50.
        for (int i = 0; i < 50; i++)
        {
            car.gameObject.SendMessage("OnTriggerEnter", player);
            played.Add(car.buzina.clip);
        }
        Assert.True(car.buzina.isPlaying && played.SetEquals(car.buzinas));
    }

    [Fact]
    public void RandomAnimationSetsEveryValueBelowCount()
    {
        RandomAnimation random = new RandomAnimation { parameter = "idle", count = 3 };
        Animator animator = new GameObject("runner").AddComponent<Animator>();
        HashSet<int> values = new HashSet<int>();
        for (int i = 0; i < 100; i++)
        {
            // Called directly, since the stub Animator runs no states; a count of 3 must yield 0,
            // 1 and 2 within 100 calls, and never 3.
            random.OnStateEnter(animator, new AnimatorStateInfo(), 0);
            values.Add(animator.GetInteger("idle"));
        }
        Assert.Equal(new[] { 0, 1, 2 }, values.OrderBy(v => v));
    }

    [Fact]
    public void HudShowsFiguresAndSwitchesOffHearts()
    {
        UIManager ui = Wired<UIManager>();
        ui.UpdatePizza(3);
        ui.UpdateCoins(12);
        ui.UpdateScore(42);
        Assert.Equal(("3", "3", "12", "12"), (ui.pizzaText.text, ui.pizzaTextPause.text, ui.coinText.text, ui.coinTextPause.text));
        Assert.Equal(("42 m.", "Score: 42 m."), (ui.scoreText.text, ui.scoreTextPause.text));
        // The index is the life count: that many hearts from the left stay on and the rest go off.
        string[] expected = { "---", "x--", "xx-", "xxx" };
        for (int lives = 0; lives <= 3; lives++)
        {
            ui.lifeHearts = new[] { new GameObject("h1"), new GameObject("h2"), new GameObject("h3") };
            ui.UpdateLives(lives);
            Assert.Equal(expected[lives], string.Concat(ui.lifeHearts.Select(h => h.activeSelf ? "x" : "-")));
        }
    }

    [Fact]
    public void PauseShowsThePauseScreenAndResumeSetsEveryObjectBack()
    {
        // Shown objects start hidden, so only Pausegame can have switched them on.
        string[] shown = { "pauseCanvas", "btn_pauseMenu" };
        string[] hidden = { "btn_pause", "scoreTxt", "btn_gameOver", "gameOvertxt" };
        // SendMessage and the reflection helper let one loop check two unrelated types by field
        // name.
        foreach (Component c in new Component[] { Wired<UIManager>(), Wired<PauseManager>() })
        {
            GameObject Get(string n) => (GameObject)c.GetType().GetField(n).GetValue(c);
            foreach (string n in shown)
            {
                Get(n).SetActive(false);
            }
            c.gameObject.SendMessage("Pausegame");
            Assert.Equal(0, Time.timeScale);
            Assert.All(shown, n => Assert.True(Get(n).activeSelf));
            Assert.All(hidden, n => Assert.False(Get(n).activeSelf));
            c.gameObject.SendMessage("unPauseGame");
            // Resuming restores timeScale 1 and flips each object back: the pause screen goes off
            // and the HUD comes on.
            Assert.Equal(1, Time.timeScale);
            Assert.All(shown, n => Assert.False(Get(n).activeSelf));
            Assert.All(hidden, n => Assert.True(Get(n).activeSelf));
        }
    }

    [Fact]
    public void GameOverHidesTheHudOnly()
    {
        UIManager ui = Wired<UIManager>();
        ui.gameOver();
        // Game over hides the pause button, score and lives image and shows the panel, but leaves
        // time running.
        Assert.False(ui.btn_pause.activeSelf || ui.scoreTxt.activeSelf || ui.lifeImg.activeSelf);
        Assert.True(ui.gameOverPanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BackToMenuFadesToLevelZeroAndPlaysTheMenuMusic()
    {
        UIManager ui = UIWithFade(out GameObject overlay);
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.musica = manager.gameObject.AddComponent<AudioSource>();
        manager.musicaMenu = new AudioClip();
        // Load sends GameManager its Awake, which stores it in the static gm.
        Engine.Load();
        ui.runToMenu();
        // runToMenu switches the overlay on, gives it level 0 and starts the fade-in-anim-certo
        // state, while the menu clip plays on the manager's source.
        Assert.Equal((true, 0, "fade-in-anim-certo"), (overlay.activeSelf, overlay.GetComponent<fadeInside>().level, overlay.GetComponent<Animator>().playing));
        Assert.True(manager.musica.isPlaying && manager.musica.clip == manager.musicaMenu);
        // PauseManager asks for the Menu scene by name straight away.
        Wired<PauseManager>().runToMenu();
        Assert.Equal("Menu", SceneManager.requested);
    }

    [Fact]
    public void TryAgainFadesToLevelOne()
    {
        UIManager ui = UIWithFade(out GameObject overlay);
        Engine.Load();
        ui.tryAgain();
        // As on the menu path but with level 1; PauseManager asks for the Game scene by name.
        Assert.Equal((true, 1, "fade-in-anim-certo"), (overlay.activeSelf, overlay.GetComponent<fadeInside>().level, overlay.GetComponent<Animator>().playing));
        Wired<PauseManager>().tryAgain();
        Assert.Equal("Game", SceneManager.requested);
    }

    [Fact]
    public void FadeEventsLoadTheLevelAndOnlyRaiseASlowGame()
    {
        fadeInside inside = new GameObject("overlay").AddComponent<fadeInside>();
        inside.level = 2;
        Time.timeScale = 0;
        // fadeToLevel asks for the overlay's level as a scene index and lifts a timeScale of 0 to
        // 1; a timeScale of 2 is left alone.
        inside.fadeToLevel();
        Assert.Equal((2, 1f), ((int)SceneManager.requested, Time.timeScale));
        Time.timeScale = 2;
        inside.fadeToLevel();
        Assert.Equal(2, Time.timeScale);
        inside.turnOff();
        Assert.False(inside.gameObject.activeSelf);
        // A bare fade's OnFadeComplete asks for scene 0; requested still held 2 from the calls
        // above.
        new GameObject("fade").AddComponent<fade>().OnFadeComplete();
        Assert.Equal(0, SceneManager.requested);
    }
}
