/*
 * Runs one game session: it pauses and resumes play through Time.timeScale, handles player death,
 * and keeps distance, coins and play counts in PlayerPrefs while sending analytics events. Other
 * scripts reach it through the static gameManager and subscribe to the startGame, pauseGame and
 * playerDeath delegates. The session starts paused, and StartGame unpauses it. While the player
 * lives, Update copies the "distance" stat into "currDistance" every frame. PlayerDie reads that
 * value to update "maxDistance", log milestone events in 500-unit buckets and count play-throughs.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Utilities;

public class GameManagerSpacy : MonoBehaviour
{
    /// <summary>
    /// Set in Start; scripts that read it before this Start has run get null.
    /// </summary>
    public static GameManagerSpacy gameManager;

    /// <summary>
    /// The three delegates are multicast, and each is invoked only after a null check, so having no
    /// subscribers is allowed.
    /// </summary>
    public delegate void StartGameDel();
    public StartGameDel startGame;
    public delegate void PauseGameDel(bool pauseOn);
    public PauseGameDel pauseGame;
    public delegate void PlayerDeath();
    public PlayerDeath playerDeath;
    /// <summary>
    /// Kept equal to Time.timeScale == 0 by both pause methods.
    /// </summary>
    bool paused = false;
    /// <summary>
    /// When true, all PlayerPrefs are wiped in Start and again by the next Update, which then
    /// clears the flag so the wipe happens only once.
    /// </summary>
    public bool resetStats = false;
    [HideInInspector]
    public bool gameStarted = false;
    public float cameShakeTimeAtDeath = 1;
    public GameObject playerDeathPF;

    public GameObject playerGO, sunGO;
    public CharacterStats playerStats;
    public GameStatsWrapper gameStats;
    public OptionsMenuController optionsMenuController;

    /// <summary>
    /// PlayerDie clears this, so its body runs only once per scene load.
    /// </summary>
    public bool canDie;
    public SgtGravityReceiver2D playerGravRec;

    public Button pauseButton;
    public Text pauseText;
    public Image pauseImage;

    static public bool simulatingOrientation
    {
        get { return false; }
    }
    static public ScreenOrientation simulatedOrientation
    {
        get { return Screen.orientation; }
    }

    /// <summary>
    /// Fetches CharacterStats from this GameObject only when the field is still unassigned.
    /// </summary>
    internal CharacterStats GetStats()
    {
        if (playerStats == null)
            playerStats = this.gameObject.GetComponent<CharacterStats>();
        return playerStats;
    }

    // Use this for initialization
    public void Start()
    {
        // OnInitComplete calls ActivateApp once the SDK reports that it is ready.
        FB.Init(OnInitComplete);
        // Zeroes the distance left over from the last run before anything reads it.
        PlayerPrefs.SetFloat("currDistance", 0);
        gameManager = this;
        // Time scale carries over a scene load, so it is set to 1 first and this freezes play;
        // StartGame toggles it back.
        Time.timeScale = 1;
        TogglePause();
        if (resetStats)
            ResetStats();
    }

    void OnInitComplete()
    {
        FB.ActivateApp();
    }

    // Update is called once per frame
    public void Update()
    {

        if(Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel(0);
        }
        // P works at any time, and once the game has started a click while paused also triggers
        // the countdown resume.
        if (Input.GetKeyDown(KeyCode.P) || (gameStarted && paused && Input.GetMouseButtonDown(0)))
            ToggDelayTogglePause();
        // While the options menu is open, Escape is ignored. When paused, Escape resumes at once
        // without the countdown.
        if (Input.GetKeyDown(KeyCode.Escape) && !optionsMenuController.optMenuActive)
        {
            if (!paused)
                Application.Quit();
            else
                TogglePause();
        }
        // After death this stops, so currDistance keeps the value PlayerDie stored.
        if (!GetPlayerDead())
        {
            PlayerPrefs.SetFloat("currDistance", playerStats["distance"]);
        }
        if (resetStats)
        {
            resetStats = false;
            ResetStats();
        }
    }

    public void StartGame()
    {
        // Repeated calls are ignored, so a second tap cannot pause the game again.
        if (!gameStarted && !optionsMenuController.optMenuActive)
        {
            TogglePause();
            gameStarted = true;
            if (startGame != null)
                startGame();
        }
    }

    /// <summary>
    /// Flips timeScale between 0 and 1, and any other scale goes to 0. The pause image is hidden in
    /// both directions, so only ToggDelayTogglePause shows it.
    /// </summary>
    public void TogglePause()
    {
        Time.timeScale = Time.timeScale == 0 ? 1 : 0;
        paused = Time.timeScale == 0;
        pauseImage.gameObject.SetActive(false);
        if (pauseGame != null)
            pauseGame(paused);
    }
    /// <summary>
    /// When running, it pauses at once and shows the pause image. When paused, it runs a countdown,
    /// and disabling the button ignores further presses until the countdown ends.
    /// </summary>
    public void ToggDelayTogglePause()
    {
        if (!paused)
        {
            Time.timeScale = 0;
            paused = true;
            pauseText.text = "";
            pauseImage.gameObject.SetActive(true);
            if (pauseGame != null)
                pauseGame(paused);
        }
        else if (pauseButton.interactable)
        {
            pauseButton.interactable = false;
            pauseImage.gameObject.SetActive(false);
            pauseText.text = "3";
            // The timeline is: "3" at once, "2" at 1 s, "1" at 2 s, "GO!" plus resume at 3 s, and
            // the text clears at 4 s.
            Utilites.utilites.StartCooldownRT(1, () => { pauseText.text = "2"; });
            Utilites.utilites.StartCooldownRT(2, () => { pauseText.text = "1"; });
            Utilites.utilites.StartCooldownRT(3, () => { pauseText.text = "GO!"; });
            // Play resumes together with "GO!", which stays on screen for one more second; a run
            // that Escape already resumed stays running.
            Utilites.utilites.StartCooldownRT(3, () => { if (paused) TogglePause(); });
            Utilites.utilites.StartCooldownRT(3, () => { pauseButton.interactable = true; });
            Utilites.utilites.StartCooldownRT(4, () => { pauseText.text = ""; });
        }
    }



    /// <summary>
    /// A "dead" stat of exactly 1 means dead.
    /// </summary>
    public bool GetPlayerDead()
    {
        GetStats();
        return (playerStats["dead"] == 1);
    }

    public void PlayerDie()
    {
        if (canDie)
        {
            if (PlayerPrefs.GetInt("vibrate") == 1)
            {
                Handheld.Vibrate();
            }
            canDie = false;
            playerStats["dead"] = 1;
            // Truncates to whole units, so 1234.7 becomes 1234.
            float currentDist = (int)PlayerPrefs.GetFloat("currDistance");
            float lastMaxDist = PlayerPrefs.GetFloat("maxDistance");
            int playThroughs = PlayerPrefs.GetInt("playThroughs");


            // Only a new record updates maxDistance and logs the milestone events.
            if (lastMaxDist < currentDist)
            {
                float groupedDist = lastMaxDist;
                // On the first record the stored max is 0, so the 0 bucket gets its own event,
                // because the loop below only logs buckets above the starting one.
                if (groupedDist == 0)
                {
                    Analytics.CustomEvent("NewMaxGrouped", new Dictionary<string, object>{
                    { "distanceOfRun", currentDist },
                    { "coins",  PlayerPrefs.GetInt("coins")},
                    {  "lastMaxDist",   lastMaxDist},
                    {  "playThroughs", playThroughs },
                    {  "maxDistance", currentDist},
                    {  "playThroughsSTr",  "PlayNum" + playThroughs},
                    {  "CharSelection",   PlayerPrefs.GetString("CharSelection")},
                    {  "curr_dist_as_str",   CurrDistAsGroupedString((int)groupedDist)},
                    {  "curr_dist_as_int_grouped",   CurrDistAsGroupedint((int)groupedDist)},
                    });

                }
                if (CurrDistAsGroupedString((int)lastMaxDist) != CurrDistAsGroupedString((int)currentDist))
                {

                    // Each step adds 500 to groupedDist, moving it up exactly one bucket, so one
                    // event is logged per bucket crossed. For example, with a max of 700 and a run
                    // of 1800, the steps are 1200 and 1700, which log buckets 1000 and 1500.
                    while (CurrDistAsGroupedint((int)groupedDist) < CurrDistAsGroupedint((int)currentDist))
                    {
                        groupedDist += 500;
                        Analytics.CustomEvent("NewMaxGrouped", new Dictionary<string, object>{
                        { "distanceOfRun", currentDist },
                        { "coins",  PlayerPrefs.GetInt("coins")},
                        {  "lastMaxDist",   lastMaxDist},
                        {  "playThroughs", playThroughs },
                        {  "maxDistance", currentDist},
                        {  "playThroughsSTr",  "PlayNum" + playThroughs},
                        {  "CharSelection",   PlayerPrefs.GetString("CharSelection")},
                        {  "curr_dist_as_str",   CurrDistAsGroupedString((int)groupedDist)},
                        {  "curr_dist_as_int_grouped",   CurrDistAsGroupedint((int)groupedDist)},
                    });
                    }
                }




                PlayerPrefs.SetFloat("maxDistance", currentDist);
                PlayerPrefs.SetFloat("currDistance", currentDist);
                // Along every path groupedDist ends in the same bucket as currentDist, so the
                // grouped int here is the run's bucket.
                Analytics.CustomEvent("NewMax", new Dictionary<string, object>{
                    { "distanceOfRun", currentDist },
                    { "coins",  PlayerPrefs.GetInt("coins")},
                    {  "lastMaxDist", lastMaxDist},
                    {  "playThroughs", playThroughs },
                    {  "maxDistance",  PlayerPrefs.GetFloat("maxDistance")},
                    {  "playThroughsSTr",  "PlayNum" + playThroughs},
                    {  "CharSelection",   PlayerPrefs.GetString("CharSelection")},
                     {  "curr_dist_as_str", CurrDistAsGroupedString()},
                    {  "curr_dist_as_int_grouped",   CurrDistAsGroupedint((int)groupedDist)},
                    });
            }



            // Expects a CameraShake component on the main camera.
            Camera.main.GetComponent<CameraShake>().StartShake(cameShakeTimeAtDeath);
            Instantiate(playerDeathPF, playerGO.transform.position, playerGO.transform.rotation);

            playerGO.SetActive(false);
            // Subscribers react here; MusicManger, for one, turns on its low-pass filters.
            if (playerDeath != null)
                playerDeath();
            PlayerPrefs.SetFloat("lastDistance", currentDist);

            Analytics.CustomEvent("PlayerDeath", new Dictionary<string, object>{
                    { "distanceOfRun", currentDist },
                    { "coins",  PlayerPrefs.GetInt("coins")},
                    { "coins_equal_above_100",  PlayerPrefs.GetInt("coins")>=100},
                    {  "playThroughs", playThroughs },
                    {  "playThroughsSTr",  "PlayNum" + playThroughs},
                    {  "CharSelection",   PlayerPrefs.GetString("CharSelection")},
                    {  "curr_dist_as_str", CurrDistAsGroupedString()},
                    });


            // Pre-increment, so the stored count is one higher than the value sent in the events
            // above.
            PlayerPrefs.SetInt("playThroughs", ++playThroughs);


        }
    }
    public string CurrDistAsGroupedString()
    {
        return CurrDistAsGroupedString((int)PlayerPrefs.GetFloat("currDistance"));
    }
    /// <summary>
    /// Integer division floors to a multiple of 500, so 1234 gives "CurrDist1000" and 499 gives
    /// "CurrDist0".
    /// </summary>
    public string CurrDistAsGroupedString(int val)
    {
        return"CurrDist" +(val / 500 * 500);
    }

    public int CurrDistAsGroupedint(int val)
    {
        return( val / 500 * 500);
    }
    public void ResetStats()
    {
        // Removes every key, including coins, volume and maxDistance.
        PlayerPrefs.DeleteAll();
    }
    public void GiveCoins()
    {
        // SceneManager.LoadScene finishes on a later frame, so the coin write below runs before
        // the new scene starts.
        SceneManager.LoadScene(0);
        PlayerPrefs.SetInt("coins", 1000);
    }
    public void ResetGame()
    {
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Adds coins × (multi − 1), truncated. For example, 101 coins with multi 1.5 gives 151.5 − 101
    /// = 50.5, so 50 coins are added.
    /// </summary>
    public void WatchedAdMulti(float multi)
    {
        WatchedAdAdd((int)(PlayerPrefs.GetInt("coins") * multi - PlayerPrefs.GetInt("coins")));
    }
    public void WatchedAdAdd(int coinsToAdd)
    {
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + coinsToAdd);
    }


    public void GoToCostumeScreen()
    {

        int playThroughs = PlayerPrefs.GetInt("playThroughs");
        Analytics.CustomEvent("GoToCostumeScreen", new Dictionary<string, object>{
                    { "coins",  PlayerPrefs.GetInt("coins")},
                    {  "playThroughs", playThroughs },
                    });

        SceneManager.LoadScene("CostumeMenu");
    }
    public void GoToSpendResearchersScreen()
    {
        SceneManager.LoadScene("ResearchMenu");
    }
    public void GoToGooglePlay()
    {
        string store = "UNITY_ANDROID";
    
        Application.OpenURL("market://details?id=com.LansaNix.GravityArk");

        int playThroughs = PlayerPrefs.GetInt("playThroughs");
        // Logs the store visit after the URL is opened.
        Analytics.CustomEvent("go_to_store", new Dictionary<string, object>{
                    { "coins",  PlayerPrefs.GetInt("coins")},
                    {  "playThroughs", playThroughs },
                    {  "store",  store}
                    });

    }
    /// <summary>
    /// Pausing mid-run shows the pause image, and play can then only resume through the countdown
    /// or Escape.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus)
    {
        if (gameStarted)
        {
            if (!paused && pauseStatus && !GetPlayerDead())
                ToggDelayTogglePause();
        }
    }
    public void OnApplicationFocus(bool focusStatus)
    {
        if (gameStarted)
        {
            // If the pause and focus callbacks both fire, the paused check stops the second one
            // from toggling again.
            if (!paused && !focusStatus && !GetPlayerDead())
                ToggDelayTogglePause();
        }
    }
}
