/*
 * Shows a scratch game's pay table as a scrolling list of pooled rows, one per prize in list
 * order, and hides itself on close.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ScratchPayTablePopup : MonoBehaviour
{
	[SerializeField] private ObjectPool _payTableObjectItemPool;
	[SerializeField] private UnityEngine.UI.ScrollRect _scrollRect;

	public GameObject winProb;
	void OnEnable()
	{
		if (winProb != null)
		{
			winProb.SetActive(false);
		}
	}

	public void SetPayTableList(List<long> payList)
	{
		_payTableObjectItemPool.ClearAllPooledObjects();
		int i = 1;
		foreach (var item in payList)
		{
			var obj = _payTableObjectItemPool.GetPooledObject();
			obj.SetActive(true);

			var payTableItem = obj.GetComponent<ScratchPayTableItem>();
			string str = null;
			// Ranks 1 to 3 get st, nd and rd, and every rank from 4 onward gets th.
			if (i == 1)
				str = i + "st";
			else if (i == 2)
				str = i + "nd";
			else if (i == 3)
				str = i + "rd";
			else
				str = i + "th";

			payTableItem._txtOrder.text = str;
			payTableItem._txtPrize.text = Utility.MoneyToString(item);
			payTableItem.transform.SetAsLastSibling();
			i++;
		}

		// 1 is the top of a vertical ScrollRect, so the list opens at the first prize.
		_scrollRect.verticalNormalizedPosition = 1.0f;
	}

	public void OnClickClose()
	{
		this.gameObject.SetActive(false);
	}
}
