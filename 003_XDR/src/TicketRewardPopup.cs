/*
 * Shows the result of exchanging free tickets for carats. Init stores the ticket, carat and bonus
 * counts from the server message, and Start picks one of three message layouts. Closing writes the
 * carat count to the lobby label and account. Awake sets HoldUpdatingAccount and clears
 * bProcessNext, and only OnClose restores both.
 */
using UnityEngine;
using UnityEngine.UI;

public class TicketRewardPopup : PopupBase
{
    public GameObject _congratulation;
    public Text _txtRewardMsg;
    public Text _txtExchangeMsg;
    public Text _txtButtonText;
    public Text _txtCasinoLobbyCarat;

    private int _ticketCount = 0;
    private long _caratCount = 0;
    /// <summary>
    /// Extra carats from the message's fbBonus, shown only in the last branch of Start.
    /// </summary>
    private long _moreCaratCount = 0;
    
    public override void Init(params object[] args)
    {
        if(args.Length > 0)
        {
            XXP_CASION_FreeTicketCaratExchange_L2C_1 msg = args[0] as XXP_CASION_FreeTicketCaratExchange_L2C_1;
            SetReward(msg);
        }
    }

    public void SetReward(XXP_CASION_FreeTicketCaratExchange_L2C_1 msg)
    {
        _ticketCount = msg.ticket;
        _caratCount = msg.carat;
        _moreCaratCount = msg.fbBonus.carat;
    }    

    void Awake()
    {		
		GlobalData.HoldUpdatingAccount = true;
        GlobalData.bProcessNext = false;

		GameObject go = GameObject.FindGameObjectWithTag("SceneRoot");
		if (go.name != "CasinoLobby")
        {
			DebugLog.Error("CasinoLobby not exist - TicketRewardPopup");
        }

		// The carat label comes from the MCasinoLobby component on the tagged scene root, so this
		// popup expects that lobby root to be present.
		_txtCasinoLobbyCarat = go.GetComponent<MCasinoLobby>().carats;
    }

	void Start ()
    {
        string message = null;

        // Zero tickets shows the maximum-ticket message with the configured maximum count, and
        // hides the congratulation and exchange texts.
        if (_ticketCount == 0)
        {
            _congratulation.gameObject.SetActive(false);

            message = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_MAXTICKET");
            _txtRewardMsg.text = string.Format(message, GlobalData.CaratExchangeData.maxTicketCount);

            _txtExchangeMsg.gameObject.SetActive(false);
            _txtButtonText.text = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_MAXTICKET_BUTTON");
        }
        else if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.FACEBOOK)
        {
            message = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_FREE_02");
            _txtRewardMsg.text = string.Format(message, _ticketCount, _caratCount);

            _txtButtonText.text = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_FREE_BUTTON");
        }
        else
        {
            // Login types other than FACEBOOK get the same reward line plus a second line with the
            // fbBonus carats.
            message = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_FREE_02");
            string str1 = string.Format(message, _ticketCount, _caratCount);

            message = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_FREE_GUEST");
            string str2 = string.Format(message, _moreCaratCount);

            _txtRewardMsg.text = str1 + "\n" + str2;

            _txtButtonText.text = LanguagePack.GetMultiLingualText("CARATEXCHANGE_POPUP_FREE_BUTTON");
        }
	}    

    public void OnClickCollectRewards()
    {
        OnClose();

        GlobalData.UICarats = _caratCount;
        // The carat count is multiplied by 100 before MoneyToString, so 5 carats passes 500.
        _txtCasinoLobbyCarat.text = Utility.MoneyToString(GlobalData.UICarats * 100);

        if (_ticketCount == 0)
        {
            // With zero tickets, collecting also opens the carat game popup after closing.
            PopupManager.instance.OpenPopup(PopupType.CaratGamePopup);
        }
    }

    public override void OnClose()
    {
        base.OnClose();

        GlobalData.UICarats = _caratCount;
        _txtCasinoLobbyCarat.text = Utility.MoneyToString(GlobalData.UICarats * 100);
        // The lobby account gets the UI carat value set just above.
        MCasinoLobby.instance.UpdateAccount(GlobalData.UIChips, GlobalData.UICarats);

        GlobalData.HoldUpdatingAccount = false;
        GlobalData.bProcessNext = true;
    }
}
