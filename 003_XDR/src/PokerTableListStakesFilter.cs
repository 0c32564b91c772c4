/*
 * Builds and lays out the stake dropdown from a list of small blinds. SetFilterText first creates
 * the buttons once, then sizes the background, places the buttons in a grid of columns, and labels
 * or hides each one. SetChoicedMark later marks the chosen button by its index field.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PokerTableListStakesFilter : MonoBehaviour
{
    [SerializeField]
    protected Image _bg;
    [SerializeField]
    protected CustomFilterButton _btnPrefab;
    [SerializeField]
    protected List<CustomFilterButton> _btnList;
    [SerializeField]
    protected int maxItemRow = 6;
    [SerializeField]
    protected int maxItemCol = 4;

    private void CreateBtns()
    {
        // Runs only when the list is empty, so serialized buttons or an earlier call prevent new
        // ones from being made. The default of 6 rows by 4 columns gives 24 hidden buttons,
        // indexed 0 to 23.
        if (_btnList.Count != 0)
            return;

        for (int i = 0; i < maxItemRow * maxItemCol; i++)
        {
            CustomFilterButton blindBtn = Instantiate(_btnPrefab);
            blindBtn.index = i;
            blindBtn.filterIndex = PokerConfig.FilterIndex.Stakes;
            blindBtn.transform.SetParent(_bg.transform);
            blindBtn.dText.text.text = string.Empty;
            blindBtn.gameObject.SetActive(false);
            _btnList.Add(blindBtn);
        }
    }

    public void SetChoicedMark(int index)
    {
        foreach (var btn in _btnList)
        {
            btn.SetChoicedMark(btn.index == index ? true : false);
        }
    }

    void SetItemPositions(List<long> list)
    {
        int count = list.Count;
        // The column count is the item count divided by the row count, rounded up and capped at
        // maxItemCol: 8 stakes over 6 rows gives 1 + 1 = 2 columns.
        int col = count / maxItemRow >= maxItemCol ? maxItemCol : (count / maxItemRow) + ((count % maxItemRow) > 0 ? 1 : 0);
        DebugLog.Print("col = " + col);
        float width = 125f;
        float heigt = 100f;
        
        _bg.rectTransform.sizeDelta = new Vector2(width * col * 2, _bg.rectTransform.rect.height);

        // The width is 250 per column for one to three columns; any other count, including 0, gets
        // 1000.
        if (col == 1)
        {
            _bg.rectTransform.sizeDelta = new Vector2(250, _bg.rectTransform.rect.height);
        }
        else if (col == 2)
        {
            _bg.rectTransform.sizeDelta = new Vector2(500, _bg.rectTransform.rect.height);
        }
        else if (col == 3)
        {
            _bg.rectTransform.sizeDelta = new Vector2(750, _bg.rectTransform.rect.height);
        }
        else
        {
            _bg.rectTransform.sizeDelta = new Vector2(1000, _bg.rectTransform.rect.height);
        }

        // Columns sit 250 apart, centred on 0: with 2 columns, startX is -125, so they land at
        // -125 and 125.
        float startX = -width * (col - 1);
        float startY = 250;

        // Fills the grid column by column: button i goes to column i / maxItemRow and row i %
        // maxItemRow, with rows 100 apart going down from y 250. The list must hold at least
        // maxItemRow * maxItemCol buttons.
        for (int i = 0; i < maxItemRow * maxItemCol; i++)
        {
            _btnList[i].transform.localPosition = new Vector3(startX + (i / maxItemRow) * width * 2, startY - (i % maxItemRow) * heigt, -1);
        }
    }

    public void SetFilterText(List<long> list)
    {
        CreateBtns();

        SetItemPositions(list);

        for (int i = 0; i < _btnList.Count; i++)
        {
            _btnList[i].gameObject.SetActive(true);

            // Slot 0 always reads all stakes and keeps its language key, so list[0] itself is
            // never shown.
            if (i == 0)
            {
                _btnList[i].dText.text.text = LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_STAKES_ALL");
            }
            else if (i < list.Count)
            {
                // Value buttons get their language key cleared and a label showing the small blind
                // and double its value.
                _btnList[i].dText.languageKey = string.Empty;
                var stakes = list[i];

                _btnList[i].dText.text.text = Utility.MoneyToString(stakes, true, M2S_OPT.SHOW_TENTH_PLACE) + " / " + Utility.MoneyToString(stakes * 2, true, M2S_OPT.SHOW_TENTH_PLACE);
            }
            else
            {
                // Slots at or past list.Count are hidden.
                _btnList[i].gameObject.SetActive(false);
            }
        }
    }
}
