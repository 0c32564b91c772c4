/*
 * Shows a money amount in one Text, formatted by Utility.MoneyToString.
 */
using UnityEngine;


using UnityEngine.UI;

public class MyMoneySign : MonoBehaviour {
    [SerializeField] private Text myMoneyText = null;

    public void SetMoney(long money)
    {
        myMoneyText.text = Utility.MoneyToString(money);
    }
}
