/*
 * Sets the SpriteMask's sorting range each time the effect is enabled. In CheckSetMode 2 the range
 * follows JumpCharacter.xCamPositon; in every other mode it uses the Character layer with the
 * custom range off. Disabling in mode 2 puts the Character values back, and EventFalse hides the
 * object.
 */
using UnityEngine;

public class BloodDisplay : MonoBehaviour
{
    public Sprite[] spriteBlood;
    public SpriteMask sprMask;
    public Animator animtor;

    private void OnEnable()
    {

        // With no Gamecontroller, the mask keeps whatever range it last had.
        if (Gamecontroller.instance == null)
            return;
        if (Gamecontroller.instance.CheckSetMode == 2)
        {
            // Only the values 1, 0 and -1 are handled, and any other xCamPositon leaves the mask
            // as it was.
            if (JumpCharacter.xCamPositon == 1)
            {
                sprMask.isCustomRangeActive = true;
                sprMask.frontSortingOrder = 0;
                sprMask.backSortingOrder = 20;
                sprMask.frontSortingLayerID = SortingLayer.NameToID("Effect");
                sprMask.backSortingLayerID = SortingLayer.NameToID("Effect");
            }
            else if (JumpCharacter.xCamPositon == 0)
            {
                sprMask.isCustomRangeActive = true;
                sprMask.frontSortingOrder = 10;
                sprMask.backSortingOrder = 30;
                sprMask.frontSortingLayerID = SortingLayer.NameToID("FrontCharacter");
                sprMask.backSortingLayerID = SortingLayer.NameToID("FrontCharacter");
            }
            else if (JumpCharacter.xCamPositon == -1)
            {
                sprMask.isCustomRangeActive = false;
                sprMask.frontSortingOrder = 20;
                sprMask.backSortingOrder = 0;
                sprMask.frontSortingLayerID = SortingLayer.NameToID("Character");
                sprMask.backSortingLayerID = SortingLayer.NameToID("Character");
            }
        }
        else
        {
            sprMask.isCustomRangeActive = false;
            sprMask.frontSortingOrder = 20;
            sprMask.backSortingOrder = 0;
            sprMask.frontSortingLayerID = SortingLayer.NameToID("Character");
            sprMask.backSortingLayerID = SortingLayer.NameToID("Character");
        }
    }

    private void OnDisable()
    {
        if (Gamecontroller.instance == null)
            return;
        if (Gamecontroller.instance.CheckSetMode == 2)
        {
            // isCustomRangeActive is not reset here. The next OnEnable sets it again when the mode
            // is not 2, or when xCamPositon is 1, 0 or -1.
            if (JumpCharacter.xCamPositon != -1)
            {
                sprMask.frontSortingOrder = 20;
                sprMask.backSortingOrder = 0;
                sprMask.frontSortingLayerID = SortingLayer.NameToID("Character");
                sprMask.backSortingLayerID = SortingLayer.NameToID("Character");
            }
        }
    }

    public void EventFalse()
    {
        // SetActive(false) keeps the object, so enabling it again reruns OnEnable and recomputes
        // the mask.
        this.gameObject.SetActive(false);
    }
}
