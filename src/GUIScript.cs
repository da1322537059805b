/*
 * Runs one level's UI state: a countdown timer, pausing, level completion and game over. Start
 * resets the public static healths and pause flag. Each Update counts the timer down, checks
 * whether any "enemy"-tagged objects remain and whether forest health has dropped, then swaps the
 * player, camera, health bar and menus. The static fields let other code read and change this
 * state. The button handlers restore time scale, reload scenes or mark levels unlocked in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GUIScript : MonoBehaviour
{
    public static int predatorHealth;
    public GameObject pauseMenu;
    public GameObject levelCompleteMenu;
    public GameObject gameOverDialog;
    public GameObject pauseButton;
    public GameObject player;
    public GameObject camera;
    public GameObject healthBar;
    /// <summary>
    /// Seconds left before the game-over dialog appears. It uses scaled Time.deltaTime, so it stops
    /// counting while timeScale is 0.
    /// </summary>
    private float timeLeft = 59.0f;
    private bool gameOver;
    public static int jungleHealth;
    private bool levelComplete;
    public static bool score;

    public static bool isPause;

    private GameObject[] enemies;
    public GameObject text;

    public bool ads = false;

    // Use this for initialization
    void Start()
    {
        ads = true;
        Time.timeScale = 1f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Static fields keep their values across scene loads, so both healths and the pause flag
        // are reset on each Start.
        predatorHealth = 100;
        jungleHealth = 1000;
        isPause = false;
        player.SetActive(true);
        healthBar.SetActive(true);
        gameOverDialog.SetActive(false);
        pauseMenu.SetActive(false);
        gameOver = false;
        levelComplete = false;
    }

    void Update()
    {
        //timers
        timeLeft -= Time.deltaTime;
        // timeLeft is never reset, so once it passes zero this block runs again on every later
        // frame.
        if (timeLeft < 0)
        {
            gameOverDialog.SetActive(true);
            player.SetActive(false);
            camera.SetActive(true);
            isPause = !isPause;
            pauseButton.SetActive(true);
        }
        //print health
        print("Predator Health" + predatorHealth);
        print("Forest Health" + jungleHealth);
        //pause
        if (Input.GetKeyUp(KeyCode.Escape) && !gameOver && !levelComplete)
        {
            TogglePause();
        }
        // The search runs every frame, so enemies destroyed this frame no longer count.
        enemies = GameObject.FindGameObjectsWithTag("enemy");

        //level complete

        if (levelComplete)
        {
            if (ads)
            {
                AdsManager.ShowLeadboltInterstial();
                ads = false;
            }
            // At timeScale 0, Update still runs, so this block repeats every frame once the level
            // is complete; the ads flag keeps the interstitial to one.
            Time.timeScale = 0;
            camera.SetActive(true);
            pauseButton.SetActive(false);
            levelCompleteMenu.SetActive(true);
            healthBar.SetActive(false);
            player.SetActive(false);
            text.SetActive(false);
            isPause = !isPause;
            pauseButton.SetActive(true);
            // Saving the score here lets ScoreManager.Awake load it in the next scene.
            PlayerPrefs.SetInt("score", ScoreManager.score);
        }
        // levelComplete is never set back to false once set.
        if (enemies.Length < 1)
        {
            levelComplete = true;
        }
        //gameover
        if (gameOver)
        {
            if (ads)
            {
                AdsManager.ShowLeadboltInterstial();
                ads = false;
            }
            Time.timeScale = 0;
            camera.SetActive(true);
            pauseButton.SetActive(false);
            gameOverDialog.SetActive(true);
            healthBar.SetActive(false);
            player.SetActive(false);
            isPause = !isPause;
            pauseButton.SetActive(true);
            if (ads)
            {
                ads = false;
            }
        }
        // This forces a stop whenever isPause is true, overriding the timeScale of 1 set in Start.
        if (isPause)
        {
            Time.timeScale = 0;
        }
        // Starting from 1000, game over is flagged once forest health falls below 100, and it is
        // handled on the next Update.
        if (jungleHealth < 100)
        {
            gameOver = true;
        }
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Flips the pause state and sets each UI element from it, so the pause button is shown only
    /// while unpaused. An interstitial is requested on every pause.
    /// </summary>
    public void TogglePause()
    {
        isPause = !isPause;

        if (isPause)
        {
            AdsManager.ShowHeyzapInterstitial();
            Time.timeScale = 0;
            camera.SetActive(true);
            pauseMenu.SetActive(isPause);
            player.SetActive(false);
            healthBar.SetActive(false);
            text.SetActive(false);
        }
        else
        {
            Time.timeScale = 1f;
            camera.SetActive(false);
            pauseMenu.SetActive(isPause);
            player.SetActive(true);
            healthBar.SetActive(true);
            text.SetActive(true);
        }
        pauseButton.SetActive(!isPause);
    }

    public void Restart()
    {
        Time.timeScale = 1f;
        // Reloading the scene runs Start again, which resets the statics and timeScale.
        Application.LoadLevel(Application.loadedLevel);
        isPause = !isPause;
        pauseButton.SetActive(true);
    }

    public void MenuClicked()
    {
        // timeScale stays set across scene loads, so it is set back to 1 before going to scene 0.
        Time.timeScale = 1f;
        Application.LoadLevel(0);
    }


    //levels
    public void SecondLevel()
    {
        // Stores 1 under the level's key and saves it before loading the next scene.
        PlayerPrefs.SetInt("level2", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("2ndLastScene");
    }
    public void ThirdLevel()
    {
        PlayerPrefs.SetInt("level3", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("3rdlast scene");
    }
    public void FourthLevel()
    {
        PlayerPrefs.SetInt("level4", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("4rthLastScene");
    }
    public void FifthLevel()
    {
        PlayerPrefs.SetInt("level5", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("5thLastScene");
    }
}
