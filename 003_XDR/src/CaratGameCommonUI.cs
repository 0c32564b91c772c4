/*
 * Runs the shared top bar of the carat mini-games. It switches between wheel and match modes,
 * tints the two mode icons, shows chip and carat totals and animates chip changes. Callers
 * register the game, lobby and pay-table callbacks first. The icon buttons then assign `type`, and
 * its setter runs SetType, which shows or hides the bar and the pay-table button and invokes the
 * callback for the chosen mode. Enabling and disabling pair SetOpacityUI with SetBtnState so look
 * and interactivity change together, and GetChip and GetCarat return the cached _chips and
 * _carats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 홀짝, 룰렛 등 캐럿 게임에서 공통적으로 사용하는 상단 바에 대한 처리
public class CaratGameCommonUI : MonoBehaviour
{
    CaratGamePopup.TYPE _type;
    [SerializeField] protected Button _lobbyBtn;
	[SerializeField] protected ParticleSystem _coinEffect; 
    [SerializeField] protected Button _payTableBtn;
    [SerializeField] protected List<Button> _iconList = new List<Button>();
    [SerializeField] protected List<Color> _selectedColorList = new List<Color>();
    [SerializeField] protected float _DisabledOpacity = 0.2f;
    Action _lobbyBtnDel, _payTableBtnDel;
    List<Action> _gameDelList = new List<Action>();

	[HideInInspector]
    public CaratGamePopup.TYPE type
    {
		get { return _type; }
		set
		{
			// Assigning the value already held does nothing, so the enum's default value cannot
			// trigger SetType before another value has been set; SetType runs while _type still
			// holds the old value.
			if (_type != value) {
				SetType(value);
				_type = value;
			}
		}
	}

    long _chips, _carats;
    [SerializeField] protected Text _labelChips, _labelCarats;
	public bool IsEnable = true;

    void OnDestroy()
    {
        StopAllCoroutines();
    }

    void SetType(CaratGamePopup.TYPE t)
    {
        switch (t)
        {
            case CaratGamePopup.TYPE.WHEEL:
                gameObject.SetActive(true);
                SetEnableUI();
                _payTableBtn.gameObject.SetActive(false);
                break;
            case CaratGamePopup.TYPE.MATCH:
                gameObject.SetActive(true);
                SetEnableUI();
                _payTableBtn.gameObject.SetActive(true);
                break;
            case CaratGamePopup.TYPE.LOBBY:
                gameObject.SetActive(false);
                break;
        }

        // Only indexes 0 and 1 are visited, and the icon and callback whose index equals the
        // enum's integer value are selected; a type with any other integer value leaves both icons
        // white and calls no callback.
        for (int i = 0; i < 2; i++)
        {
            if (i == (int)t)
            {
                // The selection colour is assigned after SetEnableUI, so it replaces the icon's
                // tint entirely, alpha included.
                _iconList[i].image.color = _selectedColorList[i];
                // Callbacks are found by position: SetGameDelegator appends wheel then match, so
                // index 0 is the wheel callback and index 1 the match callback.
                if (_gameDelList.Count > i)
                    _gameDelList[i]();
                else
                    DebugLog.Warning("There is no delegator = " + t);
            }
            else
            {
                _iconList[i].image.color = Color.white;
            }
        }
    }


	/// <summary>
	/// Records IsEnable and gives every mode icon, the pay-table button and the lobby button the
	/// same interactable state.
	/// </summary>
	private void SetBtnState(bool enable) {

		IsEnable = enable;

		using (var enumerator = _iconList.GetEnumerator()) {
			while (enumerator.MoveNext ()) {
				enumerator.Current.interactable = enable ? true : false;
			}
		}
		_payTableBtn.interactable = enable ? true : false;
		_lobbyBtn.interactable = enable ? true : false;
	}

	public void SetDisableUI() {
		SetOpacityUI (_DisabledOpacity);
		SetBtnState (false);
	}

	public void SetEnableUI() {
		SetOpacityUI (1);
		SetBtnState (true);
	}

	/// <summary>
	/// Each mode icon keeps its RGB and only its alpha changes, while the lobby and pay-table
	/// buttons are reset to white with the given alpha; only the first two icons are touched.
	/// </summary>
	private void SetOpacityUI(float opacity)
	{
		for (int i = 0; i < 2; i++) {
			var c = _iconList[i].image.color;
			c.a = opacity;
			_iconList[i].image.color = c;
		}
		_lobbyBtn.image.color = new Color(1, 1, 1, opacity);
		_payTableBtn.image.color = new Color(1, 1, 1, opacity);
	}

    /// <summary>
    /// Appends rather than replaces, so after a second call SetType still uses the first pair at
    /// indexes 0 and 1.
    /// </summary>
    public void SetGameDelegator(Action wheel, Action match)
    {
        _gameDelList.Add(wheel);
        _gameDelList.Add(match);
    }

    public void SetLobbyBtnDelegator(Action del)
    {
        _lobbyBtnDel = del;
    }

    public void SetPayTableBtnDelegator(Action del)
    {
        _payTableBtnDel = del;
    }

    public void SetChips(long chips)
    {
        _chips = chips;
        // "N0" prints thousands separators and no decimals, e.g. 1234567 as "1,234,567" in an
        // English culture.
        _labelChips.text = chips.ToString("N0");
    }

	/// <summary>
	/// Counts the label from the cached value up to the new one over 1.2 seconds while the coin
	/// effect starts at once; _chips changes only when counting ends, so GetChip returns the old
	/// total in the meantime.
	/// </summary>
	public void CountChips(long chips, Action action)
	{
		StartCoroutine( Count( _labelChips, _chips,  chips, 1.2f, () => {
			_chips = chips;
			action();
		} ) );
		_coinEffect.Play();
	}

	IEnumerator Count (Text textObj, long start, long dest, float duration, Action action)
	{
		long current = 0;
		float begin = Time.time;
		// Equal start and end values skip the loop, so the final text is written and the callback
		// runs in the same frame.
		if (start != dest)
		{
			while (Time.time - begin < duration)
			{
				var elapsed = Time.time - begin;
				current = Lerp(start, dest, elapsed / duration);
				textObj.text = current.ToString("N0");
				yield return null;
			}
		}

		start = dest;
		textObj.text = dest.ToString("N0");

		if (action != null)
		{
			action();
		}
	}

	long Lerp(long a, long b, float t)
	{
		// t is cut to a whole percent before scaling: a=1000, b=2000, t=0.555 gives 1000 * 55 /
		// 100 = 550, so the result is 1550.
		return a + (b - a) * (long)(t * 100) / 100L;
	}

	public void SetCarat(long carats)
    {
        _carats = carats;
        _labelCarats.text = carats.ToString("N0");
    }

    public long GetCarat()
    {
        return _carats;
    }

	public long GetChip()
	{
		return _chips;
	}

    public void OnPayTableBtn()
    {
        if (_payTableBtnDel != null)
            _payTableBtnDel();
        // The bar hides itself after the pay-table callback has run.
        gameObject.SetActive(false);
    }

    public void OnLobbyBtn()
    {
        if (_lobbyBtnDel != null)
            _lobbyBtnDel();
    }

    public void OnWheelBtn()
    {
        type = CaratGamePopup.TYPE.WHEEL;
    }

    public void OnMatchBtn()
    {
        type = CaratGamePopup.TYPE.MATCH;
    }
}
