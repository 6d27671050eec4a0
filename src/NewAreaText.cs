/*
 * Slides a UI image in and out horizontally whenever a new area is announced. NewAreaData swaps
 * the sprite, snaps x to startX and sets goToMidX, so Update eases it toward midX and starts the
 * coolDownAtReach cooldown on arrival. Once that cooldown's canUse is true, Update eases the image
 * on toward endX.
 */
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public class NewAreaText : MonoBehaviour
{
    public float startX;
    public float midX;
    public float endX;
    public float moveLerpMulti;

    Image image;

    public bool goToMidX;
    public Utilites.CoolDownData coolDownAtReach;
    public GameObject instOnNew;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.localPosition;

        if (goToMidX)
        {
            pos.x = Mathf.Lerp(pos.x, midX, Time.deltaTime * moveLerpMulti);
            transform.localPosition = pos;

            // Lerp only approaches midX, so the 2-unit threshold ends the approach.
            if (Mathf.Abs(pos.x - midX) < 2f)
            {
                goToMidX = false;
                Utilites.utilites.StartCooldown(coolDownAtReach);
            }
        }
        else
        {
            // Holds the image in place until canUse is true.
            if (!coolDownAtReach.canUse)
                return;

            pos.x = Mathf.Lerp(pos.x, endX, Time.deltaTime * moveLerpMulti);
            transform.localPosition = pos;

        }
    }

    public void NewAreaData(Sprite newSprite)
    {
        // Returns without effect if called before Start has cached the Image.
        if(image == null)
        {
            return;
        }

        image.sprite = newSprite;

        Vector3 pos = transform.localPosition;
        pos.x = startX;
        transform.localPosition = pos;
        goToMidX = true;

        if(GameManager.gameManager.gameStats.grids > 2)
        {
            Instantiate(instOnNew);
        }

        // Cleared so that, after the image reaches midX, Update holds it there until canUse
        // becomes true again.
        coolDownAtReach.canUse = false;
    }
}
