/*
 * Adds game results to a pooled, scrolling score list and keeps three win counters with their
 * labels. SetScore and AddScore differ only in whether the new item plays its animation;
 * ClearScore hides each tracked item and zeroes the counters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 게임 리절트별 점수표를 표시하는 스크립트
/// </summary>
public class ScoreBoard : MonoBehaviour
{
	#region SERIALIZED_VARIABLES

	[SerializeField]
	private GameObject _prefabScoreItem;

	[SerializeField]
	private ObjectPool _scoreItemPool;

	[SerializeField]
	private Text[] _txtWinCount;

	#endregion // SERIALIZED_VARIABLES

	#region PUBLIC_MEMBER_VARIABLES

	public ScrollRect _scrollRect;

	public RectTransform _scrollPanel;

	public List<GameObject> _scrollItemList;

	#endregion // PUBLIC_MEMBER_VARIABLES


	#region PRIVATE_MEMBER_VARIABLES

	private int[] _winCount = new int[3];

	#endregion // PRIVATE_MEMBER_VARIABLES



	/// <summary>
	/// 애니메이션 없이 스코어보드에 점수를 추가한다.
	/// </summary>
	public void SetScore(_BACCARAT_RESULT gameResult)
	{
		GameObject newScore = _scoreItemPool.GetPooledObject();
		newScore.SetActive(true);
		ScoreItem item = newScore.GetComponent<ScoreItem>();
		item.Set(gameResult);
		item.PlayAni(false);

		_scrollItemList.Add(newScore);

		// Winner values 1 to 3 map to counter slots 0 to 2, so winner 2 updates _winCount[1] and
		// _txtWinCount[1]; other values fall outside the arrays.
		int nIndx = (int)gameResult.winner - 1;
		_winCount[nIndx]++;
		_txtWinCount[nIndx].text = _winCount[nIndx].ToString();
	}

	/// <summary>
	/// 애니메이션 유무에 따라 스코어보드에 점수를 추가한다.
	/// </summary>
	public void AddScore(_BACCARAT_RESULT gameResult)
	{
		GameObject newScore = _scoreItemPool.GetPooledObject();
		newScore.SetActive(true);
		ScoreItem item = newScore.GetComponent<ScoreItem>();
		item.Set(gameResult);
		item.PlayAni(true);

		_scrollItemList.Add(newScore);

		int nIndx = (int)gameResult.winner - 1;
		_winCount[nIndx]++;
		_txtWinCount[nIndx].text = _winCount[nIndx].ToString();
	}

	/// <summary>
	/// 스코어보드에 표시된 점수들을 초기화한다.
	/// </summary>
	public void ClearScore()
	{
		foreach (GameObject go in _scrollItemList)
		{
			go.SetActive(false);
		}

		// Assumes _txtWinCount holds at least three labels, one per counter.
		for (int i = 0; i < 3; i++)
		{
			_winCount[i] = 0;
			_txtWinCount[i].text = "0";
		}
	}
}
