/*
 * Holds the pot total and the local player's own stake, and rewrites each as formatted text
 * whenever it changes. Each label's root is shown only while its amount is at least 100, and every
 * setter ends with that visibility check.
 */
using UnityEngine;
using UnityEngine.UI;

public class PotSign : MonoBehaviour
{
    long _totalBettingMoney = 0;
    long _myBettingMoney = 0;

    public GameObject _totalMoneyRoot;
    public Text _totalMoneyTxt;

    public GameObject _myMoneyRoot;
    public Text _myMoneyTxt;

    public long totalBettingMoney
    {
        get
        {
            return _totalBettingMoney;
        }
    }

    public long myBettingMoney
    {
        get
        {
            return _myBettingMoney;
        }
    }

    void Start()
    {
        // Syncs visibility with the starting zero amounts, which hides both roots.
        UpdatePotSignActive();
    }

    public void Clear()
    {
        SetTotalMoney(0);
        SetMyMoney(0);
    }

    /// <summary>
    /// Adds onto the stored amount, so a negative value subtracts.
    /// </summary>
    public void AddTotalMoney(long money)
    {
        SetTotalMoney(_totalBettingMoney + money);
    }

    public void AddMyMoney(long money)
    {
        SetMyMoney(_myBettingMoney + money);
    }

    public void SetTotalMoney(long money)
    {
        _totalBettingMoney = money;
        _totalMoneyTxt.text = Utility.BaccaratMoneyToString(money);

        UpdatePotSignActive();
    }

    public void SetMyMoney(long money)
    {
        _myBettingMoney = money;
        _myMoneyTxt.text = Utility.BaccaratMoneyToString(money);
        UpdatePotSignActive();
    }

    /// <summary>
    /// Amounts below 100 hide the root, and 100 or more show it, checked separately for the total
    /// and for the player's own stake.
    /// </summary>
    void UpdatePotSignActive()
    {
        if (totalBettingMoney < 100)
        {
            _totalMoneyRoot.SetActive(false);
        }
        else
        {
            _totalMoneyRoot.SetActive(true);
        }

        if (myBettingMoney < 100)
        {
            _myMoneyRoot.SetActive(false);
        }
        else
        {
            _myMoneyRoot.SetActive(true);
        }
    }
}
