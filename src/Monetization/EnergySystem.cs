using UnityEngine;
using UnityEngine.UI;

namespace Monetization
{
    public class EnergySystem : MonoBehaviour
    {
        // Hours away before a gift is given
        public double numHours = 6;
        public Text textForFeedback;

        public bool giveResources;

        void OnApplicationQuit()
        { 
            // Note the system's time
            PlayerPrefs.SetString("CloseTime", System.DateTime.Now.ToString());
        }


        // Start is called before the first frame update
        public void Start()
        {
            // No saved close time on a first run, so only the play count below can turn the gift
            // on.
            if (PlayerPrefs.HasKey("CloseTime"))
            {
                // Quit time
                // Earlier note for attribute CloseTime
                System.DateTime pref = System.Convert.ToDateTime(PlayerPrefs.GetString("CloseTime"));
                // Current Spot for attribute
                System.TimeSpan difference = System.DateTime.Now.Subtract(pref);

                // Strictly more than numHours; with 6, an absence of exactly six hours gives
                // nothing.
                if (difference.TotalHours > numHours)
                {
                    // Update to varible and continue
                    giveResources = true;
                }
            }



            // Play counts 2 and 7 give a gift whatever the time away.
            if (PlayerPrefs.GetInt("playThroughs") == 2 || PlayerPrefs.GetInt("playThroughs") == 7)
            {
                giveResources = true;
            }
        }

        public void ClickToGetGift()
        {
            int temp = 0;

            if (PlayerPrefs.GetInt("playThroughs") == 2)
            {
                // Int Random.Range excludes the max: 80 to 89 coins here, 30 to 69 otherwise.
                temp = Random.Range(80, 90);
            }
            else
            {
                temp = Random.Range(30, 70);
            }

            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + temp);

            textForFeedback.text = "+" + temp;
        }

        public void AfterUseGift()
        { 
            giveResources = false;
            // Resetting the close time makes the next wait start now.
            PlayerPrefs.SetString("CloseTime", System.DateTime.Now.ToString());
        }

    }

}
