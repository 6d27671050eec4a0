/*
 * Animates a distance label: each time currDistance passes the next multiple of changeEveryKMs the
 * object snaps to newSize and then eases back to its start scale. Its text color eases toward
 * closeColor while the player's x is less than distToChange beyond the sun's x, otherwise toward
 * defaultColor.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Utilities;

public class MaxDsitance : MonoBehaviour
{
    public Text text;
    public float distVal;
    [Tooltip("Every @ChangeEveryKMs, the text will grow.")]
    public float changeEveryKMs = 1000;
    [Tooltip("Size the text will grow to")]
    public Vector3 newSize;
    public float lerpSizeMulti = 1f;
    public float lerpColorMulti = 1f;
    public Color closeColor;
    public Color defaultColor;
    public float distToChange = 500;

    Vector3 startSize;
    float startTriggerDist;

    // Use this for initialization
    void Start()
    {
        if (text == null)
        {
            text = gameObject.GetOrAddComponent<Text>();
        }
        startSize = transform.localScale;
        // Thresholds run 1000, 2000, 3000 for the default step.
        startTriggerDist = changeEveryKMs;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetFloat("currDistance") > startTriggerDist)
        {
            transform.localScale = newSize;
            // Only one threshold is passed per frame, so a jump over several is caught up over the
            // next frames, each snapping again.
            startTriggerDist += changeEveryKMs;
        }

        Color curCol = defaultColor;
        distVal = (GameManagerSpacy.gameManager.playerGO.transform.position.x - GameManagerSpacy.gameManager.sunGO.transform.position.x);
        // A negative gap, with the player left of the sun, also counts as close.
        if((GameManagerSpacy.gameManager.playerGO.transform.position.x - GameManagerSpacy.gameManager.sunGO.transform.position.x) < distToChange)
        {
            curCol = closeColor;
        }
            // Lerping by deltaTime times a multiplier eases toward the target; at 60 fps with
            // multiplier 1 each frame closes about 1/60 of the remaining gap.
            text.color = Color.Lerp(text.color, curCol, Time.deltaTime * lerpColorMulti);
        transform.localScale = Vector3.Lerp(transform.localScale, startSize, Time.deltaTime * lerpSizeMulti);
    }
}
