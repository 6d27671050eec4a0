using UnityEngine;
using UnityEngine.UI;

public class RegularDistanceIndic : SetPosAtNextDist
{
    public Text text;
    public string val = string.Empty;

    public override void Start()
    {
        base.Start();
        if (text == null)
        {
            text = GetComponent<Text>();
        }
        // Labels the marker with (numChanges + 1) * distPosMulti; numChanges 0 and distPosMulti
        // 500 put 500 into val's {0}.
        text.text = string.Format(val, (numChanges + 1) * distPosMulti);
    }

    public override void ChangePosition()
    {
        Debug.Log("ChangePosition");
        base.ChangePosition();
        // Formatted after the base call so the label uses the count that base.ChangePosition
        // leaves.
        text.text = string.Format(val, (numChanges + 1) * distPosMulti);
    }
}
