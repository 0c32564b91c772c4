/*
 * Shows one league row with its title, chip and carat winner rewards, emblem, lock overlay and
 * selection marker. SetInfo fills the texts from a league level and reward amounts. SetLock blanks
 * them while locked. SetSelect toggles the marker and emblem and moves the select effect under
 * this row.
 */
using UnityEngine;  
using UnityEngine.UI;  

public class BaccaratLeagueSimpleDataItem : MonoBehaviour  
{   
    //-------------------------------------------------------------------------------------------------------------------------------  
    [SerializeField] private Text _leagueTitleTxt;
    [SerializeField] private Text _winnerRewardChipTxt;
    [SerializeField] private Text _winnerRewardCaratTxt;
    [SerializeField] private GameObject _winnerRewardCarat;
    [SerializeField] private BaccaratLeagueEmblemIcon _emblemIcon;
    [SerializeField] private GameObject _lock;
    [SerializeField] private GameObject _selectMark;
    [SerializeField] private RectTransform _selectEffect;

    //-------------------------------------------------------------------------------------------------------------------------------
    public void SetLock(bool isLock)
    {
        // Locking swaps the texts for placeholders and turns the emblem off. Unlocking restores
        // nothing, so SetInfo has to be called again to refill the row.
        if (isLock)
        {
            _leagueTitleTxt.text = string.Empty;
            _winnerRewardChipTxt.text = "-";
            _winnerRewardCaratTxt.text = "-";
            _emblemIcon.Unactive();
        }

        // _lock is optional; Unity's bool conversion is false for a missing or destroyed object.
        if (_lock)
        {
            _lock.SetActive(isLock);
        }
    }

    //-------------------------------------------------------------------------------------------------------------------------------  
    public void SetSelect(bool select)
    {
        if (_selectMark)
        {
            _selectMark.SetActive(select);
        }

        // The emblem is always switched off first and switched back on only when selected, so
        // deselecting leaves it inactive.
        if (_emblemIcon)
        {
            _emblemIcon.Unactive();
        }

        if (select)
        {
            if (_selectEffect)
            {
                // Reparents the effect under this item and resets its scale and anchored position,
                // so it sits at the item's origin whatever its previous parent was.
                _selectEffect.transform.SetParent(transform);
                _selectEffect.transform.localScale = Vector3.one;
                _selectEffect.anchoredPosition3D = Vector3.zero;
            }
            if (_emblemIcon)
            {
                _emblemIcon.Active();
            }
        }
    }

    //-------------------------------------------------------------------------------------------------------------------------------  
    public void SetInfo(uint leagueLevel, long chip, long carat)
    {
        _leagueTitleTxt.text = BaccaratLeagueManager.GetLeagueName(leagueLevel);

        // A zero chip reward shows "-" instead of a formatted amount.
        if (chip != 0L)
        {
            _winnerRewardChipTxt.text = Utility.MoneyToString(chip);
        }
        else 
        {
            _winnerRewardChipTxt.text = "-";
        }
        // A zero carat reward hides the whole carat object and leaves its text unchanged.
        // Otherwise "N0" adds group separators in the current culture, e.g. 12500 becomes
        // "12,500".
        if (carat != 0L)
        {
            _winnerRewardCarat.SetActive(true);
            _winnerRewardCaratTxt.text = carat.ToString("N0");
        }
        else
        {
            _winnerRewardCarat.SetActive(false);
        }
    }
}
