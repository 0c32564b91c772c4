/*
 * Forwards score and card-count calls to ScoreBoard and CardCounter. It switches between a betting
 * layout and a standing-players layout by swapping the offsets of two RectTransforms. Awake starts
 * in the non-betting layout, which matches _bBetOn starting as false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MiniJSON;

using DG.Tweening;

public class InGameMenu: MonoBehaviour
{ 
	[SerializeField]
	ScoreBoard _scoreBoard;
	[SerializeField]
	CardCounter _cardCounter;
	[SerializeField]
	RectTransform betRoot;
	[SerializeField]
	RectTransform standingPlayersRoot;

	static Vector2 centerOffsetMin = new Vector2 (115, 0);
	static Vector2 centerOffsetMax = new Vector2 (0, 68);
	static Vector2 offsetMinFar = new Vector2 (115, -100);
	static Vector2 offsetMaxFar = new Vector2 (0, -32);

	public bool _bBetOn = false;

	public void Awake()
	{
		InitBettingMode ();
	}

	public IEnumerator ResetScroll()
	{
		// Waits one frame and then scrolls to the far right, which is position 1.
		yield return null;
		_scoreBoard._scrollRect.horizontalNormalizedPosition = 1f;
	}

	/********************Score Board***********************/
	public void AddScore(_BACCARAT_RESULT gameResult)
	{
		_scoreBoard.AddScore(gameResult);
	}

	public void SetScore(_BACCARAT_RESULT gameResult)
	{
		_scoreBoard.SetScore(gameResult);
	}

	public void ResetNormalizedPosition()
	{
		// The coroutine is started by name, so renaming ResetScroll breaks this call without a
		// compile error.
		StartCoroutine ("ResetScroll");
	}

	public void ClearScore()
	{
		_scoreBoard.ClearScore ();
	}

	/********************card count***********************/
	public void DrawCard(int cardCount) {
		_cardCounter.DrawCard(cardCount);
	}

	public void SetCardCount(int remainCard, int totalCard) {
		_cardCounter.Set(remainCard, totalCard);
	}

	///////////////////////
	void InitBettingMode()
	{
		betRoot.offsetMin = offsetMinFar;
		betRoot.offsetMax = offsetMaxFar;
		standingPlayersRoot.offsetMin = centerOffsetMin;
		standingPlayersRoot.offsetMax = centerOffsetMax;
	}

	public void DisplayBettingMode (bool bBetOn)
	{
		// Repeated calls with the same state do nothing, so the offsets are written only on a
		// change.
		if (_bBetOn == bBetOn)
			return;

		_bBetOn = bBetOn;
		// The two roots trade places: the shown one gets the center offsets and the other gets the
		// far ones.
		if (bBetOn) {
			betRoot.offsetMin = centerOffsetMin;
			betRoot.offsetMax = centerOffsetMax;
			standingPlayersRoot.offsetMin = offsetMinFar;
			standingPlayersRoot.offsetMax = offsetMaxFar;
		} else {
			betRoot.offsetMin = offsetMinFar;
			betRoot.offsetMax = offsetMaxFar;
			standingPlayersRoot.offsetMin = centerOffsetMin;
			standingPlayersRoot.offsetMax = centerOffsetMax;
		}
	}
}
