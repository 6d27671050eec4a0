/*
 * Drives the music from GameManagerSpacy's state. Each frame Update crossfades between a plain
 * track and a drum track, depending on death, on whether currDistance has reached criticalDist,
 * and on whether the game has started. Low-pass filters follow pause and death through the
 * manager's delegates, which Start subscribes to, so gameManager must already be set. Master
 * volume is AudioListener.volume, saved under "volume".
 */
using UnityEngine;

public class MusicManger : MonoBehaviour
{

    // Use this for initialization
    public float defaultVolume = 0.5f;
    public float beforeStartVol = 0.2f;
    public AudioListener audioListener;
    /// <summary>
    /// With the default 0, a currDistance of 0 already meets the threshold.
    /// </summary>
    public float criticalDist = 0;
    public AudioSource withOUTDrums;
    public AudioSource withDrums;
    public AudioSource bwahhhh;
    public AudioSource buttonClick;
    bool transitionOccured = false;
    void Start()
    {
        // On first launch, full volume is saved as the default.
        if (!PlayerPrefs.HasKey("volume"))
        {
            AudioListener.volume = 1f;
            PlayerPrefs.SetFloat("volume", AudioListener.volume);
        }
        else
        {
            AudioListener.volume = PlayerPrefs.GetFloat("volume");
        }

        GameManagerSpacy.gameManager.playerDeath += OnPlayerDeath;
        GameManagerSpacy.gameManager.pauseGame += OnPauseToggle;
    }

    // Update is called once per frame
    void Update()
    {
        // Inverts volume, so 1 becomes 0 and 0.3 becomes 0.7. Unlike ToggleMusic, it does not save
        // the change.
        if (Input.GetKeyDown(KeyCode.M))
            AudioListener.volume = 1f - AudioListener.volume;

        if (GameManagerSpacy.gameManager.GetPlayerDead())
        {
            // Fixed per-frame factors, so the drums drop by 20% of the gap each frame while the
            // plain track drifts slowly toward beforeStartVol.
            withOUTDrums.volume = Mathf.Lerp(withOUTDrums.volume, beforeStartVol, 0.01f);
            withDrums.volume = Mathf.Lerp(withDrums.volume, 0f, 0.2f);

        }
        // Past criticalDist the drum track fades in and the plain track fades out, unless dead.
        else if (PlayerPrefs.GetFloat("currDistance") >= criticalDist && !transitionOccured)
        {
            bwahhhh.enabled = true;
            // Time.deltaTime is 0 while timeScale is 0, so these fades freeze during pause.
            withOUTDrums.volume = Mathf.Lerp(withOUTDrums.volume, 0, Time.deltaTime);
            withDrums.volume = Mathf.Lerp(withDrums.volume, defaultVolume, Time.deltaTime);
        }
        else if (GameManagerSpacy.gameManager.gameStarted)
        {
            withOUTDrums.volume = Mathf.Lerp(withOUTDrums.volume, defaultVolume, Time.deltaTime);
        }

        else if (!GameManagerSpacy.gameManager.gameStarted)
        {
            withOUTDrums.volume = Mathf.Lerp(withOUTDrums.volume, beforeStartVol, 0.001f);
        }


    }

    public void ToggleMusic()
    {

        AudioListener.volume = 1f - AudioListener.volume;
        PlayerPrefs.SetFloat("volume", AudioListener.volume);
    }

    public void PressButtonNoise()
    {
        buttonClick.Play();
    }

    public void OnGameStart()
    {
        buttonClick.Play();
    }

    public void OnPlayerDeath()
    {
        withOUTDrums.GetComponent<AudioLowPassFilter>().enabled = true;
        withDrums.GetComponent<AudioLowPassFilter>().enabled = true;
    }

    public void OnPauseToggle(bool pause)
    {
        // Unpausing turns the filters off again, even after death switched them on.
        withOUTDrums.GetComponent<AudioLowPassFilter>().enabled = pause;
        withDrums.GetComponent<AudioLowPassFilter>().enabled = pause;
    }


}
