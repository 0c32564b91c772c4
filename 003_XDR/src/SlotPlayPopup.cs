/*
 * A popup for slot play that adds nothing to PopupBase.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotPlayPopup : PopupBase 
{
    public SlotPlayPopup() {
    }
}
