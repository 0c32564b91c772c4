/*
 * Rule popup that resets its selection to the first toggle on every Show.
 */
using UnityEngine;
using UnityEngine.UI;
 

public class BaccaratRulePopup : PopupBase
{
    public enum TabType { PLAYER, BANKER}

    //--------------------------------------------------------------------------------
    public override void Show()
    {
        base.Show();
        SelectToggle(0);
    }
}
