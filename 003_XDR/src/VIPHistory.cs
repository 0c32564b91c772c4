/*
 * Shows up to 20 VIP history entries. The first SetData creates 20 rows from the prefab, and later
 * calls reuse those rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class VIPHistory : MonoBehaviour
{
    [SerializeField] private RectTransform _listContainer;

    [SerializeField] private VIPHistoryListItem _prefab;

    const int LIMIT_COUNT = 20;
    /// <summary>
    /// Set after the first SetData, once all 20 rows exist.
    /// </summary>
    bool _create = false;

    List<VIPHistoryListItem> _historyList = new List<VIPHistoryListItem>();

    public void SetData(List<XXP_CASINO_VIPHist_2> list)
    {
        /// 히스토리 처리 20개로 제한 하고 그 이상은 나오지 않음 (있어도)
        for (int i = 0; i < LIMIT_COUNT; i++)
        {
            if (_create == false)
            {
                // 리스트에 오브젝트 추가
                GameObject newMemo = GameObject.Instantiate(_prefab.gameObject);
                newMemo.transform.SetParent(_listContainer.transform);
                newMemo.transform.localPosition = Vector3.zero;
                VIPHistoryListItem newItem = newMemo.GetComponent<VIPHistoryListItem>();
                _historyList.Add(newItem);
            }

            // Rows past the list's length are hidden, so a shorter list leaves no stale rows and
            // an empty list hides them all.
            if (i < list.Count)
            {
                _historyList[i].SetItem(list[i]);
                _historyList[i].gameObject.SetActive(true);
            }
            else
            {
                _historyList[i].gameObject.SetActive(false);
            }
        }
        
        // Height counts only the filled rows, 60 units each and capped at 20 rows: 7 entries give
        // 420.
        _listContainer.sizeDelta = new Vector2(_listContainer.sizeDelta.x, Mathf.Min(list.Count, LIMIT_COUNT) * 60);
        _create = true;
    }
}
