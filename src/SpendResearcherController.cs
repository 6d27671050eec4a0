/*
 * SpendResearch charges 100 coins, draws a random active costume, stores it as owned and selected,
 * spawns its ship for the research motion script, and fires sound, a camera shake, optional
 * vibration and an analytics event. Update waits for that script's done flag, then handles it
 * once: it queues the next button through Utilites cooldowns and hides the black hole. Escape
 * loads the SpeedySpace scene. Coins, the unlock count and the selected costume all live in
 * PlayerPrefs.
 */
using System;


using System.Collections.Generic;

using UnityEngine;

using Utilities;

using UnityEngine.UI;

using UnityEngine.SceneManagement;

using UnityStandardAssets.ImageEffects;

using UnityEngine.Analytics;



public class SpendResearcherController : MonoBehaviour

{



    public AllCostumeData allCostumeData;

    public float cameraShake;

    public GameObject ship;



    public ResearchTargetPos researchPosScript;

    public GameObject nextButton;

    public GameObject blackhole;

    public Text title;

    public int specifyID;



    public AudioSource onSpendSource;

    /// <summary>
    /// Latches after the first time done is seen, so the cooldowns are queued only once.
    /// </summary>
    bool finalSet;



    // Use this for initialization

    void Start()

    {



    }



    // Update is called once per frame

    void Update()

    {

        if (Input.GetKeyUp(KeyCode.Escape))

        {

            GoToMainScene();

        }





        if (researchPosScript.done && !finalSet)

        {



            finalSet = true;



            Utilites.utilites.StartCooldown(1, ()
 =>

            {

                nextButton.SetActive(true);

            }

            );



            Utilites.utilites.StartCooldown(1, () =>
 {



     nextButton.SetActive(true);

 }
);



            blackhole.SetActive(false);

        }

    }



    public void GoToMainScene()

    {

        SceneManager.LoadScene("SpeedySpace");



    }



    public void SpendResearch()

    {



        int numShips = PlayerPrefs.GetInt("numShipsUnlocked");



        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 100);



        // Integer Random.Range excludes its upper bound, so the index runs from 1 to Length-1 and
        // costume 0 is never drawn.
        specifyID = UnityEngine.Random.Range(1, allCostumeData.costumes.Length);



        // Redraws until it lands on an active costume, so at least one costume from index 1 up
        // must be active or this loop never ends.
        while (!allCostumeData.costumes[specifyID].active)

        {



            specifyID = UnityEngine.Random.Range(1, allCostumeData.costumes.Length);



        }



        // Below 3 unlocked ships, a pick that is already owned gets exactly one redraw, again
        // limited to active costumes, and that redraw can still land on an owned one.
        if (numShips < 3)

        {



            if (allCostumeData.costumes[specifyID].owned)

            {

                specifyID = UnityEngine.Random.Range(1, allCostumeData.costumes.Length);



                while (!allCostumeData.costumes[specifyID].active)

                {



                    specifyID = UnityEngine.Random.Range(1, allCostumeData.costumes.Length);



                }

            }

        }



        ship = Instantiate(allCostumeData.costumes[specifyID].go);



        PlayerPrefs.SetInt(allCostumeData.costumes[specifyID].id, 1);



        // Turns literal backslash-n sequences in the title into real line breaks.
        title.text = allCostumeData.costumes[specifyID].title.Replace(@"\n", Environment.NewLine);







        researchPosScript.StartMotion(ship);



        onSpendSource.Play();



        PlayerPrefs.SetString("CharSelection", allCostumeData.costumes[specifyID].id);



        Camera.main.GetComponent<CameraShake>().StartShake(cameraShake);



        if (PlayerPrefs.GetInt("vibrate") == 1)

        {



            Handheld.Vibrate();

        }





        int playthroughs = PlayerPrefs.GetInt("playThroughs");



        Analytics.CustomEvent("NewShipUnlocked", new Dictionary<string, object>

 {

   {"shipID", specifyID},

   {"numShipsUnlocked", numShips},

   {"playThroughs", playthroughs}

 });



        // The prefix increment saves the count plus one, while the analytics event above reported
        // the value before this purchase.
        PlayerPrefs.SetInt("numShipsUnlocked", ++numShips);



    }

}
