using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class CardSetter : MonoBehaviour {
	static Vector3 decoLocalPos = new Vector3(13f, -27f, 0f);
	static Color red = new Color(0.73333335f, 0f, 0f);
	static Color cuttingColor = new Color (0.84313726f, 0f, 0f);
	static Color black = new Color (0.19607843f, 0.20784314f, 0.2509804f);

	[SerializeField]
	Sprite[] _BackgroundSprite;
	[SerializeField]
	Sprite[] _rankSprite;
	[SerializeField]
	Sprite[] _suitSprite;
	[SerializeField]
	Sprite[] _DecoSprite;

	[SerializeField]
	Image _cardBackground;
	[SerializeField]
	Image _rankImage;
	[SerializeField]
	Image _suitImage;
	[SerializeField]
	Image _decoImage;

	public int _serverRank;
	public int _serverSuit;

	int _flipCardSuit;
	int _flipCardRank;
	bool _isFliping = false;

	/// <summary>
	/// Resets a card hidden mid-flip so it comes back face-up and unrotated. This is also the only
	/// place the cutting-card tint is cleared.
	/// </summary>
	void OnDisable()
	{
		//뒤집힌채 Hide 된 경우, default값으로 재설정
		_cardBackground.color = Color.white;
		if (_isFliping) {
			transform.localRotation = Quaternion.identity;
			_isFliping = false;
		}


		StopAllCoroutines ();
	}

	void Awake(){
		// Redraws from the serialized _serverSuit/_serverRank values, so a card placed in the
		// scene shows what the inspector holds.
		Set (_serverSuit, _serverRank);
	}

	public void Set(_CARD c)
	{
		_serverRank = c.rank;
		_serverSuit = c.suit;
		UpdateImage();
	}

	public void Set(int serverSuit, int serverRank, bool active)
	{
		this.gameObject.SetActive (active);
		Set (serverSuit, serverRank);
	}

	public void Set(int serverSuit, int serverRank)
	{
		_serverRank = serverRank;
		_serverSuit = serverSuit;
		UpdateImage();
	}

	public void UpdateImage()
	{
		// 문양 없는 카드
		if (_serverSuit <= 0) {
			_cardBackground.sprite = _BackgroundSprite [0];

			_rankImage.gameObject.SetActive (false);
			_suitImage.gameObject.SetActive (false);
			_decoImage.gameObject.SetActive (false);
		} else {
			_cardBackground.sprite = _BackgroundSprite [1];
		}

		//컷팅카드 표시 (23/52)
		if( _serverRank == 13) {
			_cardBackground.color = cuttingColor;  
		}

		//숫자/오각형 - image has set native size
		UpdateRankSprite();

		//문양
		UpdateSuitSprite();
	}

	void UpdateRankSprite()
	{
		GameObject obj = _rankImage.gameObject;

		//문양 없는 카드 숫자 그리지 않음
		if (_serverSuit <= 0) {
			obj.SetActive (false);
			return;
		} else {
			if( !obj.activeSelf )
				obj.SetActive (true);
		}

		//ex) A는 0
		if( _serverRank == 12 )
			_rankImage.sprite = _rankSprite[0];
		else
			_rankImage.sprite = _rankSprite[_serverRank + 1];

		//클로버, 스페이드 흑색
		if( _serverSuit == 1 ||  _serverSuit == 8) {
			_rankImage.color = black;
		} else {
			_rankImage.color = red; 
		}
	}

	void UpdateSuitSprite()   //w,h 210,210
	{
		GameObject obj = _suitImage.gameObject;

		//문양 없는 카드 숫자 그리지 않음
		if (_serverSuit <= 0) {
			obj.SetActive (false);
			return;
		} else {
			if( !obj.activeSelf )
				obj.SetActive (true);
		}

		int suitIndex = 0;

		// Suit values are flags 1, 2, 4 and 8, mapped to sprite indexes 0 to 3. Any other value
		// hides the suit and skips the deco update.
		switch (_serverSuit) {
		case 1:  suitIndex = 0; break;
		case 2:  suitIndex = 1; break;
		case 4:  suitIndex = 2; break;
		case 8:  suitIndex = 3; break;
		default:
			obj.SetActive (false);
			DebugLog.Error("Unknown Server Suit:" + _serverSuit);
			return;
		}
		_suitImage.sprite = _suitSprite [suitIndex];
		Rect r = _suitSprite [suitIndex].rect;
		// Shown at half the sprite's pixel size, e.g. a 210x210 rect gives 105x105.
		_suitImage.rectTransform.sizeDelta = new Vector2( r.width/2, r.height/2);

		UpdateDecoSprite ();
	}

	void UpdateDecoSprite()
	{
		GameObject obj = _decoImage.gameObject;

		//문양 없는 카드 숫자 그리지 않음
		if (_serverSuit <= 0) {
			obj.SetActive (false);
			return;
		} else {
			if( !obj.activeSelf )
				obj.SetActive (true);
		}

		// Ranks 9 to 11 use face artwork: indexes 0 to 2 for black suits and 3 to 5 for red suits.
		switch (_serverRank) {
		case 9:
		case 10:
		case 11:
			//K Q J
			int imgIndex  = _serverRank - 9;
			if( (_serverSuit == 1) || (_serverSuit == 8) )
				_decoImage.sprite = _DecoSprite[imgIndex];
			else
				_decoImage.sprite = _DecoSprite[imgIndex + 3];
			_decoImage.transform.localPosition = Vector3.zero;

			break;
		default:
			_decoImage.sprite = _suitImage.sprite;
			_decoImage.transform.localPosition = decoLocalPos;
			break;
		}

		_decoImage.SetNativeSize ();
	}

	/// <summary>
	/// The first half turns the card edge-on while it shows its back. The face is set while the
	/// card is invisible, then it turns back. Each half takes time/2.
	/// </summary>
	public IEnumerator CoroutineFlip(float time, int serverSuit, int serverRank)
	{
		// This flag lets OnDisable undo the rotation if the coroutine is stopped midway.
		_isFliping = true;

		RectTransform rect = GetComponent<RectTransform>();
		Set (0, 0);
		Tween tween = rect.DOLocalRotate (new Vector3 (0f, 90f, 0f), time/2f);
		yield return tween.WaitForCompletion();

		Set (serverSuit, serverRank);
		tween = rect.DOLocalRotate (new Vector3 (0f, 0f, 0f), time/2f);
		yield return tween.WaitForCompletion();

		_isFliping = false;
	}

	void OnFlipShowCard()
	{
		Set (_flipCardSuit, _flipCardRank);
	}
}
