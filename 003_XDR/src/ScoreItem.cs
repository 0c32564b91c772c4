using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ScoreBoard에서 개별 점수를 표시하는 단위 오브젝트
/// </summary>
public class ScoreItem : MonoBehaviour
{
	#region PUBLIC_TYPEDEF

	/// <summary>
	/// The values follow the _scoreSprites layout: twelve entries in groups of four, each group
	/// ordered none, PP, BP, then the combined pair.
	/// </summary>
	public enum ScoreType
	{
		/// <summary> 초기화 상태</summary>
		SCORE_NONE = -1,

		/// <summary> 플레이어 승 </summary>
		SCORE_PLAYER,

		/// <summary> 플레이어 승 + 플레이어 PP </summary>
		SCORE_PLAYER_PP,

		/// <summary> 플레이어 승 + 뱅커 BP </summary>
		SCORE_PLAYER_BP,

		/// <summary> 플레이어 승 + 플레이어 P1P + 뱅커 BP </summary>
		SCORE_PLAYER_P1P_BP,

		/// <summary> 무승부 </summary>
		SCORE_TIE,

		/// <summary> 무승부 + 플레이어 PP </summary>
		SCORE_TIE_PP,

		/// <summary> 무승부 + 뱅커 BP</summary>
		SCORE_TIE_BP,

		/// <summary> 무승부 + 플레이어 PP + 뱅커 BP</summary>
		SCORE_TIE_PP_BP,

		/// <summary> 뱅커 승 </summary>
		SCORE_BANKER,

		/// <summary> 뱅커 승 + 플레이어 PP </summary>
		SCORE_BANKER_PP,

		/// <summary> 뱅커 승 + 뱅커 BP </summary>
		SCORE_BANKER_BP,

		/// <summary> 뱅커 승 + 플레이어 PP + 뱅커 BP </summary>
		SCORE_BANKER_PP_BP
	}

	#endregion // PUBLIC_TYPEDEF

	#region SERIALIZED_VARIABLES

	[SerializeField]
	private Sprite[] _scoreSprites;

	#endregion // SERIALIZED_VARIABLES



	#region PRIVATE_MEMBER_VARIABLES

	private Image _scoreImage;

	private Animator _animator;

	#endregion // PRIVATE_MEMBER_VARIABLES


	//METHODS


	private void Awake()
	{
		_scoreImage = GetComponent<Image>() as Image;
		_animator = GetComponent<Animator>() as Animator;
	}

	// !<
	/// @breif : 점수 설정 
	/// @param : result => 결과
	///
	/// -----------------------------------------------------------------------------
	public void Set(_BACCARAT_RESULT result)
	{
		// The index is (winner - 1) * 4 + pair. For example, winner 2 with pair 3 gives 7. This
		// needs pair in 0 to 3 and at least 12 sprites.
		_scoreImage.sprite = _scoreSprites[((int)result.winner - 1) * 4 + (int)result.pair];
	}

	// !<
	/// @breif : 애니메이션 재생 
	/// @param : playAni => 애니메이션 재생 
	///
	/// -----------------------------------------------------------------------------
	public void PlayAni(bool playAni)
	{
		// With the Animator disabled, the item keeps the sprite Set gave it and is not driven by
		// the "win" clip.
		if (playAni)
		{
			_animator.enabled = true;
			_animator.Play("win");
		}
		else
		{
			_animator.enabled = false;
		}
	}
}
