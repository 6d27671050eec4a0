/*
 * Shows how many coins are left to reach 100 as a "to go" label. It computes this at start when
 * there is no game manager; otherwise it refreshes on each playerDeath event.
 */
using UnityEngine;

using UnityStandardAssets.ImageEffects;

using UnityEngine.UI;

using Utilities;



public class ToGoGUI : MonoBehaviour

{



    public Text text;



    void Start()

    {

        if (text == null)

        {

            text = gameObject.GetOrAddComponent<Text>();

        }



        if (GameManagerSpacy.gameManager != null)

            GameManagerSpacy.gameManager.playerDeath += OnPlayerDeath;

        else

        {

            // The count goes negative above 100 coins; for example, 130 coins shows -30.
            text.text = (100 - PlayerPrefs.GetInt("coins")).ToString() + System.Environment.NewLine + "to go";





        }

    }



    public void OnPlayerDeath()

    {

        text.text = (100 - PlayerPrefs.GetInt("coins")).ToString() + System.Environment.NewLine + "to go";

    }



}
