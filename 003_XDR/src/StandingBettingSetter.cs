/*
 * Shows the standing player's bet mark as a sprite, starting hidden from Awake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 플레이어 우측 하단 베팅 정보 스크립트
/// </summary>
public class StandingBettingSetter : MonoBehaviour
{

	#region PUBLIC_TYPEDEF

	public enum BettingType
	{
		BET_NONE = -1,
		BET_PLAYER,
		BET_TIE,
		BET_BANKER,
	}

	#endregion // PUBLIC_TYPEDEF

	#region SERIALIZED_VARIABLES

	[SerializeField]
	private Sprite[] _bettingSprites;

	#endregion // SERIALIZED_VARIABLES


	#region PRIVATE_MEMBER_VARIABLES

	private Image _bettingImage;

	#endregion // PRIVATE_MEMBER_VARIABLES

	private void Awake()
	{
		_bettingImage = GetComponent<Image>();
		Set(BettingType.BET_NONE);
	}

	#region METHOD

	//타입에 따라 이미지를 출력합니다.
	public void Set(BettingType b)
	{
		if (b == BettingType.BET_NONE)
		{
			_bettingImage.enabled = false;
			return;
		}

		_bettingImage.enabled = true;
		// BET_PLAYER, BET_TIE and BET_BANKER are 0, 1 and 2, so the enum value indexes
		// _bettingSprites directly; BET_NONE is handled above because -1 would be out of range.
		_bettingImage.sprite = _bettingSprites[(int)b];
	}

	#endregion // METHOD
}
