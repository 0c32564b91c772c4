/*
 * Base class for the carat mini-games. It requests game info from the lobby server, keeps the
 * player's chip and carat totals and the game's credit cost, and reflects them in the shared top
 * bar and the start button. RequestGameInfo blocks repeat requests until SetCaratGameInfo handles
 * the reply. That reply reloads the totals from GlobalData and pushes them to the common UI given
 * through SetCommonUI. Subclasses override Init, RunCaratGame, SetCaratGameInfo and SetGameCredit.
 */
using UnityEngine;
using UnityEngine.UI;
using XDR;

public class CaratGameController : MonoBehaviour
{
	[SerializeField]protected int _gameType = 10;
    protected CaratGameCommonUI _commonUI;
	protected bool _waitResponse = false;
    protected long carat, chip;
    protected long _biggestWinChip = 0;
    protected long _winChip;
    [SerializeField]protected Button _startGameBtn;
    [SerializeField]protected Image _iconCarat;
    [SerializeField]protected Text _creditLabel;
    [SerializeField]protected Text _startLabel;
    protected long _credit;

    public void RequestGameInfo()
    {
        // _waitResponse is cleared only in SetCaratGameInfo, so no further request is sent until a
        // reply has been handled.
        if (_waitResponse)
            return;
        _waitResponse = true;
        XXP_CASINO_GetCaratGame_C2L_1 message = new XXP_CASINO_GetCaratGame_C2L_1();
        message.gameNo = _gameType;
        LobbyPacketHandler.Send(message);
    }


    void OnDestroy()
    {
    }

    public void SetCommonUI(CaratGameCommonUI ui)
    {
        _commonUI = ui;
    }

  

	public virtual void Init()
	{
	}

	protected bool HasEnoughCredit(long chipOrCarat)
	{
		// Equality counts as enough: with a credit of 500, a balance of 500 passes.
		return chipOrCarat >= _credit;
	}

	protected void SetStartBtn(long c)
	{
		// The button, credit label, carat icon and start label drop to 20% alpha together when the
		// balance falls short.
		_startGameBtn.interactable = HasEnoughCredit(c) ? true : false;
		_startGameBtn.image.color = HasEnoughCredit(c) ? Color.white : new Color(1, 1, 1, 0.2f);

		Color c1 = _creditLabel.color;
		c1.a = HasEnoughCredit(c) ? 1 : 0.2f;
		_creditLabel.color = c1;

		c1 = _iconCarat.color;
		c1.a = HasEnoughCredit(c) ? 1 : 0.2f;
		_iconCarat.color = c1;

		c1 = _startLabel.color;
		c1.a = HasEnoughCredit(c) ? 1 : 0.2f;
		_startLabel.color = c1;
		_iconCarat.color = c1;
	}

	protected void PlayStartSound()
	{
		Speaker.instance.Play (SoundTag.btn_caratgame_start);
	}

    public virtual void RunCaratGame(XXP_CASINO_RunCaratGame_L2C_1 message)
	{
		_winChip = message.chip;
	}

    public virtual void SetCaratGameInfo(XXP_CASINO_GetCaratGame_L2C_1 msg)
    {
		// 최대 당첨금 구해두기
		foreach (long s in msg.chipTable)
		{
			// _biggestWinChip is never reset here, so across calls it keeps the largest value seen
			// in any table.
			if (s > _biggestWinChip)
				_biggestWinChip = s;
		}

		// 서버로 부터 어카운트 갱신을 받았다면 그 때부터 유저 입력을 받는다.
		_waitResponse = false;
        InitAccount();
        // Chip counts are divided by 100 for display with integer division, so 12345 shows as 123.
        _commonUI.SetChips(chip / 100);
        _commonUI.SetCarat(carat);
    }

    protected virtual void SetGameCredit(long c)
    {
		_credit = c;
        _creditLabel.text = (c / 100).ToString();
    }

    protected void InitAccount()
    {
        chip = GlobalData.Chips;
        carat = GlobalData.Carats;
    }

    /// <summary>
    /// Only the cached fields change here; the labels keep their old values until something else
    /// updates them.
    /// </summary>
    public void OnUpdateAccount(XXP_CASINO_GetAccount_L2C_1 msg)
    {
        chip = msg.chip;
        carat = msg.carat;
    }
}
