/*
 * Popup whose SetMsg writes the given message into its text field.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaratExchangeMsgPopup : PopupBase
{
    public Text poupText;
    public Text btnText;

    public void SetMsg(string msg)
    {
        poupText.text = msg;
    }
}
