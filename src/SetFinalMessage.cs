/*
 * Decides what the death screen shows each time the player dies. In order, it picks the first that
 * applies: a pending gift, a one-time rate prompt, a new-max message, a try-ship offer, or a
 * rotating line of advice or trivia. The first, second and fourth paths hide this object, show
 * another panel, and record which special ending was shown. OnLeaveScene later reports that choice
 * to Analytics with the time spent on the screen. Setting next shows another rotating line.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Text;
using Monetization;
using UnityEngine.Analytics;

    public class SetFinalMessage : MonoBehaviour
    {
        public Text text;
        
        public string fileLocationAdvice = string.Empty;
        public string fileLocationFactoids = string.Empty;

        public float factoidThreshold = 3000;

        public EnergySystem energySystem;

        public GameObject pleaseRateUs;
        public GameObject giftCanvas;
        public GameObject tryShipRoot;
        public TryShip tryShipScript;
        public GameObject resetButton;

        public GameObject resetButtonOther;

        public float waitOnREset = 0.5f;

        public Font maxfont;

        public bool forceTryShip;
        public bool forcedToRate;

        public bool next;


        public string specialEnd = string.Empty;
        public bool actionTaken;

        private float timeAtEnter;

        // Use this for initialization
        void Start()
        {
            if(text == null)
            {
                text = GetComponent<Text>();
            }
            // OnPlayerDeath runs only through this subscription, so Start must run before the
            // first death.
            GameManagerSpacy.gameManager.playerDeath += OnPlayerDeath;
        }

        // Update is called once per frame
        void Update()
        {
            if (next)
            {
                next = false;
                // Runs beyond factoidThreshold use the factoid file, otherwise the advice file.
                // The file name also serves as the PlayerPrefs key for the rotation counter.
                string adviceLocation = PlayerPrefs.GetFloat("currDistance") > factoidThreshold ? fileLocationFactoids : fileLocationAdvice;

                int newNum = PlayerPrefs.GetInt(adviceLocation);

                PlayerPrefs.SetInt(adviceLocation, newNum + 1);

                TextAsset txt = Resources.Load<TextAsset>("Data/"+ adviceLocation);

                Debug.Log("Data\\" + adviceLocation);
                // TrimEnd drops trailing newlines, so the split does not produce an empty final
                // line.
                string[] lines = txt.text.TrimEnd().Split('\n');

                text.text = lines[newNum % lines.Length];
            }
        }

        public void OnPlayerDeath()
        {
            // Recorded so OnLeaveScene can report how long the death screen was open.
            timeAtEnter = Time.time;
            if (energySystem.giveResources)
            {
                specialEnd = "gift";
                // The flag is cleared before AfterUseGift, so the gift path is taken only once per
                // grant.
                energySystem.giveResources = false;
                energySystem.AfterUseGift();
                gameObject.SetActive(false);
                giftCanvas.SetActive(true);
                Utilities.Utilites.utilites.StartCooldown(waitOnREset, () =>
                {
                    resetButton.SetActive(true);
                });
                return;
            }
            else if (forcedToRate || (!PlayerPrefs.HasKey("askedToRate") && 
                (PlayerPrefs.GetFloat("currDistance") > 4000 || PlayerPrefs.GetInt("playThroughs") > 10)))
            {
                specialEnd = "asked_to_rate";
                PlayerPrefs.SetInt("askedToRate", 1);
                gameObject.SetActive(false);
                pleaseRateUs.SetActive(true);
                Analytics.CustomEvent("asked_to_rate", new Dictionary<string, object>());
                Utilities.Utilites.utilites.StartCooldown(waitOnREset, () =>
                {
                    resetButton.SetActive(true);
                });
                return;
            }
            else
            {

                // This exact equality holds when the stored max equals this run's distance.
                if (PlayerPrefs.GetFloat("currDistance") == PlayerPrefs.GetFloat("maxDistance"))
                {
                    text.text = "New Max: " + PlayerPrefs.GetFloat("maxDistance");
                    text.font = maxfont;
                    resetButton.SetActive(true);
                    Utilities.Utilites.utilites.StartCooldown(0.2f, () =>
                    {
                        resetButtonOther.SetActive(true);
                    });
                    return;
                }

                

                if (tryShipScript.CanGetShip())
                {
                    // Because && binds tighter than ||, this reads as (at least 24 hours since the
                    // last offer and a shorter run than last time and more than 2 play-throughs)
                    // or forceTryShip.
                    if (GetTimeBasedCanOffer() && (PlayerPrefs.GetFloat("currDistance") < PlayerPrefs.GetFloat("lastDistance") && PlayerPrefs.GetInt("playThroughs") > 2) || forceTryShip)
                    {
                        specialEnd = "try_ship";
                        gameObject.SetActive(false);

                        tryShipRoot.SetActive(true);
                        // Stored as text so GetTimeBasedCanOffer can parse it back for the 24-hour
                        // check.
                        PlayerPrefs.SetString("lastTryOffer", System.DateTime.Now.ToString());
                        Utilities.Utilites.utilites.StartCooldown(waitOnREset, () =>
                        {
                            resetButton.SetActive(true);
                        });

                        return;
                    }
                }
            }

            // Default path: reset shows at once and the second button after 0.2 s. Then it shows
            // the next advice or factoid line, with the same rotation as in Update.
            Utilities.Utilites.utilites.StartCooldown(0.2f, () =>
            {
                resetButtonOther.SetActive(true);
            });
            resetButton.SetActive(true);

            string adviceLocation = PlayerPrefs.GetFloat("currDistance") > factoidThreshold ? fileLocationFactoids : fileLocationAdvice;

            int newNum = PlayerPrefs.GetInt(adviceLocation);

            PlayerPrefs.SetInt(adviceLocation, newNum + 1);

            TextAsset txt = Resources.Load<TextAsset>("Data/" + adviceLocation);

            string[] lines = txt.text.TrimEnd().Split('\n');

            text.text = lines[newNum % lines.Length];

        }


        public void OnLeaveScene()
        {
            // Only special endings are reported. The event name gets the ending as a suffix, along
            // with whether an action was taken, the seconds on screen and whether that was under 2
            // seconds.
            if (specialEnd != string.Empty)
            {
                string eventString = "special_end_" + specialEnd;
                Dictionary<string, object> paramDict = new Dictionary<string, object>();
                paramDict.Add("action_taken", actionTaken);
                paramDict.Add("time_in_deathscreen", (Time.time - timeAtEnter));
                paramDict.Add("time_less_then_three", (Time.time - timeAtEnter) < 2.0f);
                Analytics.CustomEvent(eventString, paramDict);
            }
            // Cleared so a later exit without a new special ending sends no event.
            specialEnd = string.Empty;
        }


        public void OnActionTaken()
        {
            actionTaken = true;
        }


        /// <summary>
        /// Returns true if no offer was ever recorded, otherwise true only when more than 24 hours
        /// have passed since the stored time.
        /// </summary>
        private bool GetTimeBasedCanOffer()
        {
            if(PlayerPrefs.HasKey("lastTryOffer"))
            {
                DateTime theTime = Convert.ToDateTime(PlayerPrefs.GetString("lastTryOffer"));
                TimeSpan diff = System.DateTime.Now.Subtract(theTime);
                return diff.TotalHours > 24;
            }
            else
            {
                return true;
            }
            


        }


    }
