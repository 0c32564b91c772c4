/*
 * Shows a list of winners in a reusable scroll list, or a no-winner marker when the list is empty.
 * ShowWinnerList stores the given list and rebuilds the scroll with one slot per entry. Each slot
 * is then filled from the stored list at its index.
 */
using System.Collections.Generic;
using UnityEngine;

public class FortuneWheelRankingPopup : MonoBehaviour
{
    [SerializeField]
    private ReuseScrollRect _winnerList;
    public GameObject noWinner;

    private List<XXP_CASINO_GachaRankInfo_1> _itemDataList = new List<XXP_CASINO_GachaRankInfo_1>();

    void Start()
    {

    }

    void OnEnable()
    {

    }

    void InitScrollList(int count)
    {
        if (_winnerList != null)
        {
            _winnerList.Clear();
            _winnerList.Init(count, (item, index) =>
            {
                FortuneSlotWinnerListItem ii = (FortuneSlotWinnerListItem)item;

                // Valid indexes run from 0 to Count - 1, e.g. 0 to 4 for five entries; any other
                // index is logged and leaves the slot unfilled.
                if (index < 0 || index > _itemDataList.Count - 1)
                {
                    DebugLog.Error("[BaccaratTableList] InitScrollList - index : " + index + ", itemDataList.Count : " + _itemDataList.Count);
                }
                else
                {
                    ii.Reset(_itemDataList[index], index);
                }
            });
        }
    }

    public void ShowWinnerList(List<XXP_CASINO_GachaRankInfo_1> dataList)
    {
        _itemDataList.Clear();
        _itemDataList = dataList;

        if (_itemDataList.Count != 0)
        {
            InitScrollList(_itemDataList.Count);
            noWinner.SetActive(false);
        }
        else
        {
            noWinner.SetActive(true);
        }

        // The loading indicator is hidden whether or not there are winners.
        PopupManager.instance.ShowLoading(false);
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}
