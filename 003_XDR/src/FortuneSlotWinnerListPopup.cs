/*
 * Shows rank entries in a reusable scroll view. OnEnable shows loading while no data is held, and
 * ShowWinnerList stores the data, binds rows through InitScrollList and hides loading. Update
 * hides loading five seconds after Start and shows the empty-state object if no data has arrived.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class FortuneSlotWinnerListPopup : MonoBehaviour
{
    [SerializeField]
    ReuseScrollRect _winnerList = null;

    public GameObject noWinner;
    List<XXP_CASINO_GachaRankInfo_1> _itemDataList = new List<XXP_CASINO_GachaRankInfo_1>();

    float startTime;
    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
        noWinner.SetActive(false);
    }

    void OnEnable()
    {
        if (_itemDataList.Count == 0)
        {
            PopupManager.instance.ShowLoading(true);
        }
    }

    void InitScrollList( int count )
    {
        if (_winnerList != null)
        {
            _winnerList.Clear();
            // Rows are filled by index. With three entries, index 3 fails the range check and that
            // row is left unchanged.
            _winnerList.Init( count, ( item, index ) =>
            {   
                FortuneSlotWinnerListItem winneritem = (FortuneSlotWinnerListItem)item;
                if ( index < 0 ||  index > _itemDataList.Count-1)
                {
                    DebugLog.Error("[BaccaratTableList] InitScrollList - index : "+ index + ", itemDataList.Count : "+ _itemDataList.Count);
                    return;
                }
                winneritem.Reset( _itemDataList[index], index);
            } );
        }
    }

    public void ShowWinnerList(List<XXP_CASINO_GachaRankInfo_1> dataList)
    {
        _itemDataList.Clear ();
        // The caller's list is kept by reference, not copied.
        _itemDataList = dataList;
        if (_itemDataList.Count != 0)
        {
            InitScrollList (_itemDataList.Count);
            noWinner.SetActive (false);
        }
        else
            noWinner.SetActive (true);
        PopupManager.instance.ShowLoading(false);
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        // This runs every frame once five seconds have passed, so loading is hidden again even if
        // shown later.
        if (Time.time - startTime > 5f)
        { 
            PopupManager.instance.ShowLoading (false);
            if (_itemDataList.Count == 0)
                noWinner.SetActive (true);
        }
    }
}
