/*
 * Dropdown built from a fixed, serialized set of filter buttons, used for speed and seats. Callers
 * mark the chosen button, read a button's label, or limit the visible choices to a count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PokerTableListFilter : MonoBehaviour
{
    [SerializeField]
    protected List<CustomFilterButton> _btnList;

    public void SetChoicedMark(int index)
    {
        foreach (var btn in _btnList)
        {
            // Matches each button's own index field, not its list position; an index that no
            // button has clears every mark.
            btn.SetChoicedMark(btn.index == index ? true : false);
        }
    }

    public string GetFilterText(int index)
    {
        foreach (var btn in _btnList)
        {
            if (btn.index == index)
            {
                // The localized text for the button's key wins; an empty result falls back to the
                // label's current text. If no button matches, an empty string is returned.
                string multiLingualText = LanguagePack.GetMultiLingualText(btn.dText.languageKey);
                if (!string.IsNullOrEmpty(multiLingualText))
                {
                    return multiLingualText;
                }

                return btn.dText.text.text;
            }
        }
        return string.Empty;
    }

    public void SetSpeedBtnState(int limit)
    {
        for (int i = 0; i < _btnList.Count; i++)
        {
            // Buttons at or past limit lose their label but stay active.
            if (i >= limit)
            {
                _btnList[i].dText.text.text = string.Empty;
            }
        }
    }

    public void SetSeatBtnState(int limit)
    {
        for (int i = 0; i < _btnList.Count; i++)
        {
            if (i >= limit)
            {
                _btnList[i].dText.text.text = string.Empty;
                _btnList[i].gameObject.SetActive(false);
            }
            else
            {
                _btnList[i].gameObject.SetActive(true);
                _btnList[i].line.SetActive(true);
                // The last visible button loses its divider line: with a limit of 3, buttons 0 to
                // 2 are shown and button 2 has no line.
                if(i == limit - 1)
                {
                    _btnList[i].line.SetActive(false);
                }
            }
        }
    }

    public void SetFilterText()
    {
        for (int i = 0; i < _btnList.Count; i++)
        {
            // Position 0 and any position past the end of stakesList read as all stakes, so
            // stakesList[0] is never shown.
            if (i <= 0 || i > PokerTableListConfig.stakesList.Count - 1)
            {
                _btnList[i].dText.text.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_STAKES_ALL");
            }
            else
            {
                var stakes = PokerTableListConfig.stakesList[i];

                _btnList[i].dText.text.text = Utility.MoneyToString(stakes, true, M2S_OPT.SHOW_TENTH_PLACE) + " / " + Utility.MoneyToString(stakes * 2, true, M2S_OPT.SHOW_TENTH_PLACE);
            }
        }        
    }
}
