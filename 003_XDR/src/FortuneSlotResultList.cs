/*
 * Shows a scrolling history of slot spin results using a fixed pool of 100 row objects under the
 * scroll content, which are revealed one at a time. CreateListItem builds the pool once, either
 * from Start or lazily from the first AddResult. AddResult fills the next hidden row and grows the
 * content height. ClearResult hides every row and rewinds the counter so the same pool is reused.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FortuneSlotResultList : MonoBehaviour
{
	public ScrollRect scroll;
	public GameObject listItemPrefab;
	
	/// <summary>
	/// Rows are stacked top-down in creation order; index resultCount is the next row to fill.
	/// </summary>
	private List<GameObject> _resultList = new List<GameObject>();
	private int resultCount = 0;
	private bool _isInit = false;
	private int maxResultCount = 100;

	// Use this for initialization
	void Start ()
	{
		CreateListItem();
	}
	
	
	private void CreateListItem()
	{
		if(_isInit)
			return;
		
		for (int i = 0; i < maxResultCount; i++)
		{
			GameObject go = GameObject.Instantiate(listItemPrefab);
			RectTransform rect = go.GetComponent<RectTransform>();
			
			// A top-center pivot and anchors make anchoredPosition.y measure down from the
			// content's top edge, so with 80-unit rows, rows 0, 1 and 2 sit at 0, -80 and -160.
			rect.pivot = new Vector2(0.5f, 1);
			rect.anchorMin = new Vector2(0.5f, 1);
			rect.anchorMax = new Vector2(0.5f, 1);
			rect.transform.SetParent(scroll.content);

			rect.anchoredPosition = new Vector3(0f, -(rect.rect.height * i) , 0f);
			
			_resultList.Add(go);
			go.SetActive(false);
		}

		_isInit = true;
	}
	
	public void AddResult(XXP_CASINO_RunSlotMachine_L2C_1 result)
	{
		if (_isInit == false)
			CreateListItem();

		// Once all pooled rows are shown, further results are logged and dropped rather than
		// indexed past the pool.
		if (_resultList.Count < resultCount + 1)
		{
			DebugLog.Error("[SlotResultList] result count error : " + _resultList.Count + ", " + resultCount);
			return;
		}
		
		FortuneSlotResultListItem resultItem = _resultList[resultCount].GetComponent<FortuneSlotResultListItem>();
		if (resultItem == null)
		{
			DebugLog.Error("[SlotResultList] can't get SlotResultListItem component");
			return;
		}
		
		
		_resultList[resultCount].gameObject.SetActive(true);
		// The pre-increment passes the 1-based spin number to the row and also advances the count
		// used for the height below.
		resultItem.SetResultListItem(result, ++resultCount);

		RectTransform rect = resultItem.GetComponent<RectTransform>();
		
		// Content height is row height times shown rows, so the scroll range ends at the last
		// visible row.
		scroll.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rect.sizeDelta.y * resultCount);
	}

	public void ClearResult()
	{
		foreach (GameObject go in _resultList)
			go.SetActive(false);
		resultCount = 0;
	}
}
