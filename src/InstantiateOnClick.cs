using UnityEngine;
using Utilities;
/// <summary>
/// Places black holes at taps or clicks, funded by an energy meter.
/// </summary>
public class InstantiateOnClick : MonoBehaviour {
    public Plane groundPlane;
    public GameObject[] placeables;
    public GameObject recent;
    public int currPlace;
    /// <summary>
    /// Cooldown between placements; checked for taps and clicks alike.
    /// </summary>
    public Utilites.CoolDownData timePerPlacment;
    public bool followFinger;

    private GameManager gm;
    public CharacterStats charStats;
    public float maxEnergy;
    public float costForInst;
    public float costPerSecActive;
    public float energyGrowthPerSec;
    public bool destroyOnUp = true;
    public bool destroyOnTimer = true;
    public float timeToDestroy = 1;
    public float delayForRecharge = .5f;

    /// <summary>
    /// Recharge waits delayForRecharge seconds after this time.
    /// </summary>
    private float timeAtLetGo;

    private int lastTouchCount;
    // Use this for initialization
    void Start() {
        // The z = 0 plane maps screen points to the play plane.
        groundPlane = new Plane(Vector3.forward, 0);
        // Energy starts full at the start of each scene.
        charStats["energy"] = maxEnergy;
        GameManagerSpacy.gameManager.playerDeath += OnPlayerDeath;
        // Pre-spawns one placeable far below view, so the first tap reuses it; it stays inactive,
        // and drains no energy, until placed.
        recent = Instantiate(placeables[(currPlace++) % placeables.Length], new Vector3(0f, -1000, 0f), Quaternion.identity);
        recent.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
        // New touch counted when the count changes and is non-zero; releasing one of two fingers
        // also counts.
        if (Input.GetMouseButtonDown(0)||(lastTouchCount!= Input.touchCount&& Input.touchCount!=0)) {
            // Same rules as OnMouseDown: the cooldown is over and energy exceeds costForInst.
            if (GameManagerSpacy.gameManager.gameStarted && timePerPlacment.canUse && charStats["energy"] > costForInst) {
                Camera c = Camera.main;
                // A mouse click without touches places at the mouse position.
                Vector3 screenPos = Input.touchCount > 0 ? (Vector3)Input.GetTouch(Input.touchCount - 1).position : Input.mousePosition;
                PlaveBHAtPos(c.ScreenToWorldPoint(screenPos));
            }
        }

        lastTouchCount = Input.touchCount;

        if (recent != null && recent.activeSelf) {
            if (followFinger&& Input.GetMouseButton(0)) {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                float rayDistance;
                if (groundPlane.Raycast(ray, out rayDistance)) {
                    recent.transform.position = ray.GetPoint(rayDistance);
                }
            }
            // Active hole drains energy each second; at zero it is destroyed and recharge waits.
            charStats["energy"] -= costPerSecActive * Time.deltaTime;
            if (charStats["energy"] < 0) {
                Destroy(recent); recent = null;
                timeAtLetGo = Time.time;
            }
        }
        else {
            // Energy refills up to maxEnergy once the delay passes; at 2 per second it refills 1
            // unit in half a second.
            if(Time.time-timeAtLetGo>delayForRecharge)
                charStats["energy"] = Mathf.Min(charStats["energy"] + energyGrowthPerSec * Time.deltaTime, maxEnergy);
        }

        if (Input.GetMouseButtonUp(0) && destroyOnUp && recent != null) {
            timeAtLetGo = Time.time;
            // Releasing parks the hole offscreen, inactive, instead of destroying it, so it stops
            // draining and recharge begins.
            recent.transform.position = new Vector3(0, -1000, 0);
            recent.SetActive(false);
        }
    }

    void OnMouseDown() {
        if (timePerPlacment.canUse) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            float rayDistance;
            // Requires strictly more energy than costForInst; PlaveBHAtPos subtracts it.
            if (groundPlane.Raycast(ray, out rayDistance) && charStats["energy"] > costForInst) {
                PlaveBHAtPos(ray.GetPoint(rayDistance));
            }
        }

    }

    /// <summary>
    /// Reuses the existing hole when present, resetting its absorb state, else spawns the next
    /// placeable in turn. Each placement costs costForInst energy.
    /// </summary>
    private void PlaveBHAtPos(Vector3 bhPos) {
        if (recent == null) {
            recent = Instantiate(placeables[(currPlace++) % placeables.Length], new Vector3(0f, -1000, 0f), Quaternion.identity);
        }
        else {
            recent.GetComponent<AbsorbMassFromPlanet>().Reset();
            recent.SetActive(true);
        }
        charStats["energy"] -= costForInst;
        recent.transform.parent = transform;
        Utilites.utilites.StartCooldown(timePerPlacment);
        recent.transform.position = bhPos;
        // Forces local z to -30 so the hole sits in front of the play plane.
        recent.transform.localPosition = new Vector3(recent.transform.localPosition.x, recent.transform.localPosition.y, -30f);
    }

    void OnPlayerDeath() {
        enabled = false;
    }

}
