/*
 * Drives the shuffle sequence: a shuffle effect, a drawn card shown face up, and a fan of cut
 * cards that fly out and then vanish. Awake records each cut card's world position as its target
 * and hides it. SetDrawCard sets the shown card and stores a callback, which the ShuffleCard
 * coroutine invokes once after the first pause and again for each cut card. Stoped halts the
 * animators, puts every cut card back at its start pose hidden, and drops the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Handles showing the shuffling animation
/// </summary>
public class ShufflingCards : MonoBehaviour
{
	#region PUBLIC_VISIBLE_MEMBER_VARIABLES

	public GameObject shufflingEffect;

	public DrawShufflingCard drawSufflingCard;

	public GameObject[] cutCards;

	#endregion // PUBLIC_VISIBLE_MEMBER_VARIABLES

	#region PRIVATE

	private const string ANIMATION_SHUFFLE_APPEAR = "ShufflingAppear";

	private const string ANIMATION_DRAWSHUFFLECARD_APPEAR = "DrawShuffleCard_Appear";

	private const string ANIMATION_DRAWSHUFFLECARD_DISAPPEAR = "DrawShuffleCard_Disappear";

	private const string ANIMATION_SHUFFLECARD_APPEAR = "ShuffleCard_Appear";

	private const string ANIMATION_SHUFFLECARD_DISAPPEAR = "ShuffleCard_Disappear0";

	/// <summary>
	/// Filled in Awake, one entry per cut card in array order; ShuffleCard uses entry i as card i's
	/// destination.
	/// </summary>
	private IList<Vector3> _cutCardPosList = new List<Vector3>();

	private System.Action _action;

	/// <summary>
	/// Start pose written to localPosition before each card tweens out.
	/// </summary>
	private Vector3 _startPos = new Vector3(259, 316, 0);

	#endregion // PRIVATE


	#region METHOD

	private void Awake()
	{
		for (int i = 0; i < cutCards.Length; ++i)
		{
			_cutCardPosList.Add(cutCards[i].transform.position);
			cutCards[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the draw card.
	/// Card to show and card count to use
	/// </summary>
	/// <param name="c"></param>
	/// <param name="cutCardCount"></param>
	/// <param name="action"></param>
	public void SetDrawCard(_BACCARAT_CARD c,  short cutCardCount, System.Action action = null)
	{
		drawSufflingCard.card.Set(c.suit, c.rank);
		drawSufflingCard.gameObject.SetActive(true);
		_action = action;
	}

	public void Stoped()
	{

		Animator shufflingAnimation = shufflingEffect.GetComponent<Animator>();
		shufflingAnimation.StopPlayback();
		shufflingEffect.SetActive(false);


		drawSufflingCard.gameObject.SetActive(false);
		shufflingAnimation = drawSufflingCard.GetComponent<Animator>() as Animator;
		shufflingAnimation.StopPlayback();


		for (int i = 0; i < cutCards.Length; i++)
		{
			var card = cutCards[i];
			card.gameObject.SetActive(true);
			card.transform.localPosition = _startPos;
			card.transform.rotation = Quaternion.Euler(0, 0, 0);

			Animator[] animations = card.GetComponentsInChildren<Animator>();
			// Takes the first Animator found in the card's hierarchy, the same one ShuffleCard
			// plays on.
			animations[0].StopPlayback();
			
			UnityEngine.UI.Image[] images = card.GetComponentsInChildren<UnityEngine.UI.Image>();
			images[0].transform.localPosition = new Vector3(0,0,0);
			images[0].transform.rotation = Quaternion.Euler(0,0,0);

			card.gameObject.SetActive(false);
		}
		
		// 이 액션은 한번 실행하고 지운다.
		_action = null;
	}

	/// <summary>
	/// Shuffles the card.
	/// Goes through each shuffling card and performs an animation
	/// For each card 0.14 seconds is used for a delay, then
	/// the animation is performed
	/// </summary>
	/// <returns></returns>
	IEnumerator ShuffleCard(int cutCardCount)
	{
		shufflingEffect.SetActive(true);
		Animator shufflingAnimation = shufflingEffect.GetComponent<Animator>();
		shufflingAnimation.Play(ANIMATION_SHUFFLE_APPEAR);

		Animator DrawShuffleCardAnimation = drawSufflingCard.GetComponent<Animator>();
		DrawShuffleCardAnimation.Play(ANIMATION_DRAWSHUFFLECARD_APPEAR);
		yield return new WaitForSeconds(1f);


		if (_action != null) { _action.Invoke(); }
		Speaker.instance.Play(SoundTag.baccarat_shuffle_burningcard);
		// Timeline: 1 s after the appear animations, the callback and burn sound, 2.17 s more,
		// then cards at 0.14 s intervals, 0.87 s, then disappears at 0.07 s intervals.
		yield return new WaitForSeconds(2.17f);

		float ratio = 0.1f;

		// cutCardCount must not exceed cutCards.Length. Each card starts at the start pose tilted
		// 60 degrees and tweens in 0.1 s to its recorded position and zero rotation; DOMove works
		// in world space, matching the positions stored in Awake.
		for (int i = 0; i < cutCardCount; i++)
		{
			GameObject card = cutCards[i];
			card.transform.localPosition = _startPos;
			card.transform.rotation = Quaternion.Euler(0, 0, 60);
			card.SetActive(true);
			card.transform.DOMove(_cutCardPosList[i], ratio);
			card.transform.DORotate(new Vector3(0, 0, 0), ratio);
			Animator[] animations = card.GetComponentsInChildren<Animator>();
			animations[0].Play(ANIMATION_SHUFFLECARD_APPEAR);
			if (_action != null) { _action.Invoke(); }
			Speaker.instance.Play(SoundTag.baccarat_shuffle_addcard);
			yield return new WaitForSeconds(0.14f);
		}
		yield return new WaitForSeconds(0.87f);
		Animator drawCardAnimation = drawSufflingCard.GetComponent<Animator>();
		drawCardAnimation.Play(ANIMATION_DRAWSHUFFLECARD_DISAPPEAR);

		for (int i = 0; i < cutCardCount; i++)
		{
			GameObject card = cutCards[i];
			yield return new WaitForSeconds(0.07f);

			Animator[] animations = card.GetComponentsInChildren<Animator>();
			// Random.Range with int bounds excludes the upper one, so this picks 1 to 3 and plays
			// ShuffleCard_Disappear01, 02 or 03.
			animations[0].Play(ANIMATION_SHUFFLECARD_DISAPPEAR + UnityEngine.Random.Range(1, 4));
			if (i == 0)
			{
				Speaker.instance.Play(SoundTag.baccarat_shuffle_end);
			}
		}

		shufflingEffect.SetActive(false);
		shufflingAnimation.StopPlayback();
		yield return null;
	}
	#endregion // METHOD
}
