/*
 * Drives a baccarat table's betting controls from the shared BaccaratTable singleton.
 * InitBettingCoins builds the chips from a pool. UpdateBettingCoins and UpdateBetButtons then
 * enable chips and the five action buttons from the player's money, the current pot and the rebet
 * amounts. The chosen chip is held twice: the _betMoneySelected marker is parented under it, and
 * its value is stored in BaccaratTable.coinSelectedMoney, which every chip bet reads. Each bet
 * handler first runs CheckBetAndDiplayMsg, then sends a request with SendXRO and at once
 * dispatches a locally built response through table.SendMessage without waiting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BaccaratBetting : MonoBehaviour 
{
    #region data
    /// <summary>
    /// Marker shown over the chosen chip. UpdateBettingCoins reads its parent to find the selected
    /// chip, and uses its active state to tell whether any choice exists yet.
    /// </summary>
    [SerializeField]
    private Image           _betMoneySelected;

    [SerializeField]
    private ObjectPool		_betCoinButtonPool;

    /// <summary>
    /// Used by fixed slot in UpdateBetButtons: slot 0 follows IsClearBetPossible, slots 1 and 2 the
    /// rebet rules, and slots 3 and 4 IsMaxBetPossible. It therefore needs at least five entries.
    /// </summary>
    [SerializeField]
    private Button[]        _betButtonArray;
    /// <summary>
    /// Paired by index with _betButtonArray. UpdateBetButtonColor indexes it inside the button
    /// loop, so it must be at least as long.
    /// </summary>
    [SerializeField]
    private Text[]          _betButtonTextArray;

    /// <summary>
    /// Active chips in stake order. UpdateBettingCoins relies on this order when it falls back to
    /// the last affordable chip.
    /// </summary>
    private List<BetCoinSetter> _betCoinList = new List<BetCoinSetter>(); 

    /// <summary>
    /// Equal-channel grey used for the text of disabled bet buttons.
    /// </summary>
    private Color disableTextColor = new Color(0x3B / 255f, 0x3B / 255f, 0x3B / 255f);
    #endregion

    #region mono
    void Awake()
    {
        // Hidden at start so that UpdateBettingCoins sees no selection and may pick the
        // minimum-bet chip.
        _betMoneySelected.gameObject.SetActive(false);
    }
    #endregion

    #region betting_coin
    public void InitBettingCoins()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;

        // Chips from an earlier call are turned off and forgotten before the new set is built, so
        // repeated calls don't stack chips.
        foreach (BetCoinSetter coin in _betCoinList)
        {
            coin.gameObject.SetActive(false);
        }
        _betCoinList.Clear();

        // One chip per stakeInfo.betChips entry, kept in that order.
        foreach (long money in baccaratTable.stakeInfo.betChips)
        {
            GameObject coin = _betCoinButtonPool.GetPooledObject();
            coin.SetActive(true);

            BetCoinSetter coinSetter = coin.GetComponent<BetCoinSetter>();
            coinSetter.Set(money);

            _betCoinList.Add(coinSetter);
        }
    }

    public void UpdateBettingCoins()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance; 
        BaccaratPlayer player = BaccaratTable.Instance.GetMyBaccaratPlayer();
        // Observers get no selection: the marker is hidden and the shared selected amount is reset
        // to 0.
        if (baccaratTable.AmIObserver())
        {
            _betMoneySelected.gameObject.SetActive(false);
            BaccaratTable.Instance.coinSelectedMoney = 0L;
            return;
        }

        // Ends as the last chip, in list order, that the player can afford. It is used below when
        // the chosen chip becomes unaffordable. Example: with 2,500 in hand and chips 1,000, 5,000
        // and 10,000, only 1,000 is enabled and kept here.
        Button lastInteractableCoinButton = null;
        //코인 활성화 체크
        foreach (BetCoinSetter coinSetter in _betCoinList)
        {
            // A chip is enabled only when its value is at most the player's money; an equal amount
            // is allowed.
            if (player._myPlayerInfo.info.money < coinSetter.value)
            {
                coinSetter.SetInteractable(false);
            }
            else
            {
                coinSetter.SetInteractable(true);
                lastInteractableCoinButton = coinSetter.button;
            }

        }


        // The minimum-bet chip is picked automatically only when nothing was chosen yet (marker
        // hidden and amount 0) and the player can afford the minimum bet.
        bool isItemInitial = _betMoneySelected.gameObject.activeSelf == false;
        bool bIsCoinselectedMoneyInitial = baccaratTable.coinSelectedMoney == 0L;
        bool bIsMinBetOverMyMoney = player._myPlayerInfo.info.money < baccaratTable.stakeInfo.minBet;

        if (isItemInitial && bIsCoinselectedMoneyInitial && !bIsMinBetOverMyMoney)  // only initial status
        {
            foreach (BetCoinSetter coinSetter in _betCoinList)
            {
                // Only a chip whose value equals minBet exactly qualifies. If none matches, or the
                // match is disabled, control falls through to the checks below.
                if (coinSetter.value != baccaratTable.stakeInfo.minBet)
                {
                    continue;
                }

                if (coinSetter.button.interactable == true)
                {
                    RectTransform _betMoneySelectedTransform = _betMoneySelected.GetComponent<RectTransform>();
                    _betMoneySelectedTransform.gameObject.SetActive(true);
                    _betMoneySelectedTransform.SetParent(coinSetter.GetComponent<RectTransform>(), false);
                    // The amount is stored as well, so bets placed straight away use the minimum
                    // bet.
                    baccaratTable.coinSelectedMoney = coinSetter.value;

                    return;
                }
            }
        }

        // The marker's parent stands for the last chip chosen. If that parent carries no Button,
        // the selection is cleared.
        Button selectedCoin = _betMoneySelected.transform.parent.GetComponent<Button>();

        if(selectedCoin == null)
        {
            _betMoneySelected.gameObject.SetActive(false);
            BaccaratTable.Instance.coinSelectedMoney = 0L;
            return;
        }

        // A chosen chip that is now unaffordable is swapped for the last affordable one through
        // OnClickBetCoin, which also plays the chip sound. If no chip is affordable, the selection
        // is cleared.
        if (selectedCoin.interactable == false)
        {
            if (lastInteractableCoinButton != null)
            {
                OnClickBetCoin(lastInteractableCoinButton.GetComponent<BetCoinSetter>());
            }
            else
            {
                _betMoneySelected.gameObject.SetActive(false);
                BaccaratTable.Instance.coinSelectedMoney = 0L;
                return;
            }
        }
    }

    /// <summary>
    /// Text colour follows each button's interactable flag, so this must run after the flags are
    /// set.
    /// </summary>
    private void UpdateBetButtonColor()
    {
        for (int i = 0; i < _betButtonArray.Length; i++)
        {
            if (_betButtonArray[i].interactable)
            {
                _betButtonTextArray[i].color = Color.white;
            }
            else
            {
                _betButtonTextArray[i].color = disableTextColor;
            }
        }
    }


    public void UpdateBetButtons()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;
        BaccaratPlayer player = BaccaratTable.Instance.GetMyBaccaratPlayer();
        // Observers get every button disabled.
        if (baccaratTable.AmIObserver())
        {
            for (int i = 0; i < _betButtonArray.Length; i++)
            {
                _betButtonArray[i].interactable = false;
            }

            UpdateBetButtonColor();

            return;
        }

        if (IsClearBetPossible())
        {
            _betButtonArray[0].interactable = true;
        }
        else
        {
            _betButtonArray[0].interactable = false;
        }

        if (IsRebetPossible())
        {
            long bankerMoney = baccaratTable.RebetList()[1];
            long playerMoney = baccaratTable.RebetList()[2];

            // When neither rebet amount at index 1 nor at index 2 reaches 100, both slots are
            // enabled.
            if (bankerMoney < 100L && playerMoney < 100L)
            {
                _betButtonArray[1].interactable = true;
                _betButtonArray[2].interactable = true;
            }
            else
            {
                // Otherwise the current pot decides. A pot of at least 100 on side 1 leaves only
                // slot 1 enabled; failing that, at least 100 on side 2 leaves only slot 2; failing
                // both, both slots are enabled. Example: rebet [0, 0, 500, 0, 0] with 200 already
                // on side 1 enables slot 1 alone.
                int remainBet = player.GetPotInfoIndex();
                long placedBankerMoney = baccaratTable.GetPotMoneyFromPotInfo(1, remainBet);
                long placedPlayerMoney = baccaratTable.GetPotMoneyFromPotInfo(2, remainBet);

                if(placedBankerMoney >= 100L)
                {
                    _betButtonArray[1].interactable = true;
                    _betButtonArray[2].interactable = false;
                }
                else if(placedPlayerMoney >= 100L)
                {
                    _betButtonArray[1].interactable = false;
                    _betButtonArray[2].interactable = true;
                }
                else
                {
                    _betButtonArray[1].interactable = true;
                    _betButtonArray[2].interactable = true;
                }

            }
        }
        else
        {
            _betButtonArray[1].interactable = false;
            _betButtonArray[2].interactable = false;
        }

        if (IsMaxBetPossible())
        {
            _betButtonArray[3].interactable = true;
            _betButtonArray[4].interactable = true;

        }
        else
        {
            _betButtonArray[3].interactable = false;
            _betButtonArray[4].interactable = false;

        }
        UpdateBetButtonColor();
    }

    /// <summary>
    /// Finds the chip for an amount from its leading digit and magnitude. Example: 3,456 gives
    /// "3456", so 3 × 10^3 = 3,000; with no 3,000 chip it tries 10^3 = 1,000; with neither, it
    /// returns the standing player's transform. It expects a non-negative amount, since the first
    /// character is parsed as a digit.
    /// </summary>
    public RectTransform GetCoinTransform(long money)
    {
        string str = money.ToString();
        long tempMoney = (long)(long.Parse(str[0].ToString()) * System.Math.Pow(10, str.Length - 1));

        BetCoinSetter findCoin = _betCoinList.Find(o => o.value == tempMoney);
        if (findCoin != null)
        {
            return findCoin.GetComponent<RectTransform>();
        }

        tempMoney = (long)System.Math.Pow(10, str.Length - 1);
        findCoin = _betCoinList.Find(o => o.value == tempMoney);
        if (findCoin != null)
        {
            return findCoin.GetComponent<RectTransform>();
        }

        return BaccaratTable.Instance.GetMyStandingPlayer().GetComponent<RectTransform>();
    }

    #endregion

    #region select_coin
    /// <summary>
    /// Tie 버튼 이벤트
    /// </summary>
    public void OnClickTie()
    {
        // A failed check has already shown its own message, and nothing is sent.
        if (CheckBetAndDiplayMsg(0) == false)
        {
            return;
        }
        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "BETTING", "TIE", string.Empty, 0);

        BaccaratTable table = BaccaratTable.Instance;
        BaccaratPlayer player = table.GetMyBaccaratPlayer();
        int potInfoIndex = player.GetPotInfoIndex();
        long currentMoney = table.GetPotMoneyFromPotInfo(0, potInfoIndex);
        long maxBet = table.stakeInfo.maxBet;

        // The request carries the full selected amount; only the locally built response below is
        // capped.
        XXP_BACCARAT_Bet_C2R_1 req = new XXP_BACCARAT_Bet_C2R_1();
        req.side = 0;
        req.money = table.coinSelectedMoney;

        table.SendXRO(req);

        // Built locally and dispatched at once so the table shows the bet without waiting.
        XXP_BACCARAT_Bet_R2C_1 res = new XXP_BACCARAT_Bet_R2C_1();
        res.sno = table._sno;
        res.side = 0;
        // Capping example: with maxBet 1,000, 800 already on the side and 500 selected, the
        // response carries 200 and the max-bet notice shows. A sum exactly equal to maxBet also
        // counts as reaching the cap.
        if (currentMoney + table.coinSelectedMoney >= maxBet)
        {
            res.money = maxBet - currentMoney;
            ShowMaxBet(res.side, maxBet);
        }
        else
        {
            res.money = table.coinSelectedMoney;
        }


        table.SendMessage(res.GetName(), res);
        // Turning the effect off and then on restarts it, even while it is still active from an
        // earlier click.
        table.tableClickEffect[0].SetActive(false);
        table.tableClickEffect[0].SetActive(true);
    }

    /// <summary>
    /// Player 버튼 이벤트
    /// </summary>
    public void OnClickPlayer()
    {
        // Same flow as OnClickTie, but on side 1. CheckBetAndDiplayMsg refuses side 1 when side 2
        // already holds 100 or more.
        if (CheckBetAndDiplayMsg(1) == false)
        {
            return;
        }
        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "BETTING", "PLAYER", string.Empty, 0);

        BaccaratTable table = BaccaratTable.Instance;
        BaccaratPlayer player = table.GetMyBaccaratPlayer();
        int potInfoIndex = player.GetPotInfoIndex();
        long currentMoney = table.GetPotMoneyFromPotInfo(1, potInfoIndex);
        long maxBet = table.stakeInfo.maxBet;

        XXP_BACCARAT_Bet_C2R_1 req = new XXP_BACCARAT_Bet_C2R_1();
        req.side = 1;
        req.money = table.coinSelectedMoney;

        table.SendXRO(req);

		XXP_BACCARAT_Bet_R2C_1 res = new XXP_BACCARAT_Bet_R2C_1();
		res.sno = table._sno;
		res.side = 1;
		if (currentMoney + table.coinSelectedMoney >= maxBet)
		{
			res.money = maxBet - currentMoney;
			ShowMaxBet(res.side, maxBet);
		}
		else
		{
			res.money = table.coinSelectedMoney;
		}

		table.SendMessage(res.GetName(), res);
        table.tableClickEffect[1].SetActive(false);
        table.tableClickEffect[1].SetActive(true);
    }

    /// <summary>
    /// Banker 버튼 이벤트
    /// </summary>
    public void OnClickBanker()
    {
        // Same flow on side 2, refused when side 1 already holds 100 or more.
        if (CheckBetAndDiplayMsg(2) == false)
        {
            return;
        }
        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "BETTING", "BANKER", string.Empty, 0);

        BaccaratTable table = BaccaratTable.Instance;
        BaccaratPlayer player = table.GetMyBaccaratPlayer();
        int potInfoIndex = player.GetPotInfoIndex();
        long currentMoney = table.GetPotMoneyFromPotInfo(2, potInfoIndex);
        long maxBet = table.stakeInfo.maxBet;

        XXP_BACCARAT_Bet_C2R_1 req = new XXP_BACCARAT_Bet_C2R_1();
        req.side = 2;
        req.money = table.coinSelectedMoney;

        table.SendXRO(req);

		XXP_BACCARAT_Bet_R2C_1 res = new XXP_BACCARAT_Bet_R2C_1();
		res.sno = table._sno;
		res.side = 2;
		if (currentMoney + table.coinSelectedMoney >= maxBet)
		{
			res.money = maxBet - currentMoney;
			ShowMaxBet(res.side, maxBet);
		}
		else
		{
			res.money = table.coinSelectedMoney;
		}

		table.SendMessage(res.GetName(), res);
        table.tableClickEffect[2].SetActive(false);
        table.tableClickEffect[2].SetActive(true);
    }
    /// <summary>
    /// BankerPair 버튼 이벤트
    /// </summary>
    public void OnClickBankerPair()
    {
        // Uses side 4 here and side 3 in OnClickPlayerPair; the effect index always matches the
        // side number.
        if (CheckBetAndDiplayMsg(4) == false)
        {
            return;
        }
        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "BETTING", "B_PAIR", string.Empty, 0);

        BaccaratTable table = BaccaratTable.Instance;
        BaccaratPlayer player = table.GetMyBaccaratPlayer();
        int potInfoIndex = player.GetPotInfoIndex();
        long currentMoney = table.GetPotMoneyFromPotInfo(4, potInfoIndex);
        long maxBet = table.stakeInfo.maxBet;

        XXP_BACCARAT_Bet_C2R_1 req = new XXP_BACCARAT_Bet_C2R_1();
        req.side = 4;
        req.money = table.coinSelectedMoney;

        table.SendXRO(req);

        XXP_BACCARAT_Bet_R2C_1 res = new XXP_BACCARAT_Bet_R2C_1();
        res.sno = table._sno;
        res.side = 4;
        if (currentMoney + table.coinSelectedMoney >= maxBet)
        {
            res.money = maxBet - currentMoney;
            ShowMaxBet(res.side, maxBet);
        }
        else
        {
            res.money = table.coinSelectedMoney;
        }

        table.SendMessage(res.GetName(), res);
        table.tableClickEffect[4].SetActive(false);
        table.tableClickEffect[4].SetActive(true);
    }

    /// <summary>
    /// PlayerPair 버튼 이벤트
    /// </summary>
    public void OnClickPlayerPair()
    {
        if (CheckBetAndDiplayMsg(3) == false)
        {
            return;
        }
        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "BETTING", "P_PAIR", string.Empty, 0);

        BaccaratTable table = BaccaratTable.Instance;
        BaccaratPlayer player = table.GetMyBaccaratPlayer();
        int potInfoIndex = player.GetPotInfoIndex();
        long currentMoney = table.GetPotMoneyFromPotInfo(3, potInfoIndex);
        long maxBet = table.stakeInfo.maxBet;

        XXP_BACCARAT_Bet_C2R_1 req = new XXP_BACCARAT_Bet_C2R_1();
        req.side = 3;
        req.money = table.coinSelectedMoney;

		table.SendXRO(req);

		XXP_BACCARAT_Bet_R2C_1 res = new XXP_BACCARAT_Bet_R2C_1();
		res.sno = table._sno;
		res.side = 3;
		if (currentMoney + table.coinSelectedMoney >= maxBet)
		{
			res.money = maxBet - currentMoney;
			ShowMaxBet(res.side, maxBet);
		}
		else
		{
			res.money = table.coinSelectedMoney;
		}

		table.SendMessage(res.GetName(), res);
        table.tableClickEffect[3].SetActive(false);
        table.tableClickEffect[3].SetActive(true);
    }
	
    /// <summary>
    /// 베팅 칩 클릭
    /// </summary>
    public void OnClickBetCoin(BetCoinSetter coinSetter)
    {
        // Reparenting with worldPositionStays false gives the marker its local layout under the
        // chosen chip, so it moves with that chip.
        RectTransform _betMoneySelectedTransform = _betMoneySelected.GetComponent<RectTransform>();
        _betMoneySelectedTransform.gameObject.SetActive(true);
        _betMoneySelectedTransform.SetParent(coinSetter.GetComponent<RectTransform>(), false);
        Speaker.instance.Play(SoundTag.baccarat_bet_chipchoice);

        // The shared amount that every chip bet and CheckBetAndDiplayMsg read.
        BaccaratTable.Instance.coinSelectedMoney = coinSetter.value;
    }
    #endregion


    #region private_interface
    private void ShowMaxBet(int side, long bettingLimit)
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;
        // The limit is formatted with Utility.BaccaratMoneyToString and shown against the given
        // side.
        baccaratTable.ShowBetErrorMessage(side, (LanguagePack.GetMultiLingualText("BACCARAT_BET_NOTICE_MAXBET") + " : " + Utility.BaccaratMoneyToString(bettingLimit)));
    }

    /// <summary>
    /// Checks run in a fixed order; the first one that fails shows its message and returns false.
    /// Observers fail with only a debug log. isMaxBet skips only the funds check, so a max bet
    /// still needs a selected chip of at least minBet.
    /// </summary>
    private bool CheckBetAndDiplayMsg(int side, bool isMaxBet = false)
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;
        //if selected side's total money is over maxbet, the actor cannot place bet.

        if (baccaratTable.AmIObserver())
        {
            DebugLog.Print("Observer cannot bet");
            return false;
        }

        BaccaratPlayer player = baccaratTable.GetMyBaccaratPlayer();
        int potInfoIndex = player.GetPotInfoIndex();
        long currentMoney = baccaratTable.GetPotMoneyFromPotInfo(side, potInfoIndex);
        long maxBet = baccaratTable.stakeInfo.maxBet;

        // Lack of funds shows a message and refuses the bet; a max bet takes what money is left.
        if (!isMaxBet && player._myPlayerInfo.info.money < baccaratTable.coinSelectedMoney)
        {
            baccaratTable.ShowBetErrorMessage(side, LanguagePack.GetMultiLingualText("BACCARAT_BET_NOTICE_LACKCHIP"));
            return false;
        }

        if (baccaratTable.coinSelectedMoney < baccaratTable.stakeInfo.minBet)
        {
            baccaratTable.ShowBetErrorMessage(side, LanguagePack.GetMultiLingualText("BACCARAT_BET_NOTICE_MINBET") + " : " + Utility.BaccaratMoneyToString(baccaratTable.stakeInfo.minBet));            
            return false;
        }

        // Only an exact match with maxBet stops here; lower sums are capped later by the caller.
        if (currentMoney == maxBet)
        {
            ShowMaxBet(side, maxBet);
            return false;
        }


        // Sides 1 and 2 exclude each other: an existing pot of 100 or more on one side blocks the
        // other.
        if (side == 1)
        {
            if (baccaratTable.GetPotMoneyFromPotInfo(2, potInfoIndex) >= 100L)
            {
                baccaratTable.ShowBetErrorMessage(side, LanguagePack.GetMultiLingualText("BACCARAT_BET_NOTICE_ALREADYBANKER"));
                return false;
            }
        }
        else if (side == 2)
        {
            if (baccaratTable.GetPotMoneyFromPotInfo(1, potInfoIndex) >= 100L)
            {
                baccaratTable.ShowBetErrorMessage(side, LanguagePack.GetMultiLingualText("BACCARAT_BET_NOTICE_ALREADYPLAYER"));
                return false;
            }
        }

        return true;
    }

    private bool IsClearBetPossible()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;
        if (baccaratTable.AmIObserver())
        {
            return false;
        }

        // Enabled once the total of the player's bets reaches 100.
        if (baccaratTable.GetTotalMyBettingMoney() < 100L)
        {
            return false;
        }

        return true;
    }

    private bool IsRebetPossible()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;
        if (baccaratTable.AmIObserver())
        {
            return false;
        }

        long rebetTotalMoney = baccaratTable.TotalRebetMoney();

        // A zero rebet total leaves nothing to repeat.
        if (rebetTotalMoney == 0)
        {
            return false;
        }

        BaccaratPlayer player = baccaratTable.GetMyBaccaratPlayer();
        if (player._myPlayerInfo.info.money < baccaratTable.stakeInfo.minBet)
        {
            return false;
        }

        // Money must cover the whole rebet total, not only the minimum bet.
        if (player._myPlayerInfo.info.money < baccaratTable.TotalRebetMoney())
        {
            return false;
        }

        List<long> rebetList = baccaratTable.RebetList();
        long maxBet = baccaratTable.stakeInfo.maxBet;
        // Sides 1 and 2 are checked with the larger of the two rebet amounts, because a rebet can
        // move that amount to either side. Example: maxBet 1,000, rebet [0, 0, 500, 0, 0] and 600
        // already on side 1 gives 1,100 > 1,000, so rebet is refused.
        long playerMoney = rebetList[1] > rebetList[2] ? rebetList[1] : rebetList[2];

		// Assumes RebetList holds at least five entries, one per side 0 to 4.
		for (int i = 0; i < 5; ++i)
		{
			long sumMoney = baccaratTable.GetPotMoneyFromPotInfo(i, player.GetPotInfoIndex());
			if (i == 1 || i == 2)
			{
				if (sumMoney + playerMoney > maxBet)
				{
					return false;
				}
			}
			else
			{
				if (sumMoney + rebetList[i] > maxBet)
				{
					return false;
				}
			}
		}

        return true;
    }

    private bool IsMaxBetPossible()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;
        if (baccaratTable.AmIObserver())
        {
            return false;
        }

        // Needs only a non-observer who can afford the minimum bet; the max-bet handlers work out
        // the amount themselves.
        if (baccaratTable.GetMyBaccaratPlayer()._myPlayerInfo.info.money < baccaratTable.stakeInfo.minBet)
        {
            return false;
        }

        return true;
    }
    #endregion

    #region for_button_actor
    public void OnClickClear()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;
        // The analytics value is the bet total divided by 100 with integer division, so 12,345
        // gives 123.
        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "CLEAR", string.Empty, string.Empty, baccaratTable.GetTotalMyBettingMoney() / 100L);

        XXP_BACCARAT_ClearBet_C2R_1 clearBetRequest = new XXP_BACCARAT_ClearBet_C2R_1();
        baccaratTable.SendXRO(clearBetRequest);

        XXP_BACCARAT_ClearBet_R2C_1 clearBetResponse = new XXP_BACCARAT_ClearBet_R2C_1();
        clearBetResponse.sno = baccaratTable._sno;
        baccaratTable.SendMessage(clearBetResponse.GetName(), clearBetResponse);

        Speaker.instance.Play(SoundTag.baccarat_bet_btn);
    }

    public void OnClickPlayerRebet()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;

        if (baccaratTable.AmIObserver())
        {
            DebugLog.Print("Observer cannot bet");
            return;
        }

        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "PLAYERREBET", string.Empty, string.Empty, baccaratTable.TotalRebetMoney() / 100L);

        XXP_BACCARAT_ReBet_C2R_1 rebetRequest = new XXP_BACCARAT_ReBet_C2R_1();
        rebetRequest.side = 1;
        // A copy of the rebet amounts, adjusted below before sending.
        rebetRequest.reBet.AddRange(baccaratTable.RebetList());

        // When only side 2 holds 100 or more, its amount moves to side 1, so [0, 0, 300, 0, 0]
        // becomes [0, 300, 0, 0, 0]. If side 1 already holds 100 or more, the list is sent
        // unchanged.
        if (rebetRequest.reBet[1] >= 100L || rebetRequest.reBet[2] >= 100L)
        {
            if (rebetRequest.reBet[1] < 100L)
            {
                rebetRequest.reBet[1] = rebetRequest.reBet[2];
                rebetRequest.reBet[2] = 0L;
            }
        }
        baccaratTable.SendXRO(rebetRequest);

        XXP_BACCARAT_ReBet_R2C_1 rebetResponse = new XXP_BACCARAT_ReBet_R2C_1();
        rebetResponse.sno = baccaratTable._sno;
        // The response carries the same adjusted amounts as the request.
        rebetResponse.reBet.AddRange(rebetRequest.reBet);

        baccaratTable.SendMessage(rebetResponse.GetName(), rebetResponse);

        Speaker.instance.Play(SoundTag.baccarat_bet_btn);
    }

    public void OnClickBankerRebet()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;

        if (baccaratTable.AmIObserver())
        {
            DebugLog.Print("Observer cannot bet");
            return;
        }

        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "BANKERREBET", string.Empty, string.Empty, baccaratTable.TotalRebetMoney() / 100L);

        XXP_BACCARAT_ReBet_C2R_1 rebetRequest = new XXP_BACCARAT_ReBet_C2R_1();
        rebetRequest.side = 2;
        rebetRequest.reBet.AddRange(baccaratTable.RebetList());

        // Mirror of the player rebet: a lone side-1 amount moves to side 2, so [0, 300, 0, 0, 0]
        // becomes [0, 0, 300, 0, 0].
        if (rebetRequest.reBet[1] >= 100L || rebetRequest.reBet[2] >= 100L)
        {
            if (rebetRequest.reBet[2] < 100L)
            {
                rebetRequest.reBet[2] = rebetRequest.reBet[1];
                rebetRequest.reBet[1] = 0L;
            }
        }

        baccaratTable.SendXRO(rebetRequest);

        XXP_BACCARAT_ReBet_R2C_1 rebetResponse = new XXP_BACCARAT_ReBet_R2C_1();
        rebetResponse.sno = baccaratTable._sno;
        rebetResponse.reBet.AddRange(rebetRequest.reBet);

        baccaratTable.SendMessage(rebetResponse.GetName(), rebetResponse);

        Speaker.instance.Play(SoundTag.baccarat_bet_btn);
    }

    public void OnClickPlayerMaxBet()
    {
        if (CheckBetAndDiplayMsg(1, true) == false)
        {
            return;
        }
        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "BETTING", "PLAYER", string.Empty, 0);

        BaccaratTable table = BaccaratTable.Instance;
        BaccaratPlayer player = table.GetMyBaccaratPlayer();
        int potInfoIndex = player.GetPotInfoIndex();
        long currentMoney = table.GetPotMoneyFromPotInfo(1, potInfoIndex);
        long maxBet = table.stakeInfo.maxBet;

        // Fills the side up to maxBet, limited to the player's money. Example: maxBet 1,000 with
        // 300 already on side 1 gives 500 when 500 is in hand, and 700 when 900 is in hand.
        long money = (maxBet - currentMoney);

        if (player._myPlayerInfo.info.money < money)
        {
            money = player._myPlayerInfo.info.money;
        }

        XXP_BACCARAT_Bet_C2R_1 req = new XXP_BACCARAT_Bet_C2R_1();
        req.side = 1;
        req.money = money;

        table.SendXRO(req);

        XXP_BACCARAT_Bet_R2C_1 res = new XXP_BACCARAT_Bet_R2C_1();
        res.sno = table._sno;
        res.side = 1;
        // Unlike the chip bets, the request and the response carry the same amount here.
        res.money = money;

        table.SendMessage(res.GetName(), res);
        table.tableClickEffect[1].SetActive(false);
        table.tableClickEffect[1].SetActive(true);
    }

    public void OnClickBankerMaxBet()
    {
        if (CheckBetAndDiplayMsg(2, true) == false)
        {
            return;
        }
        ToastAnalyticsController.TraceEvent("BETTINGACTION_BACCARAT", "BETTING", "BANKER", string.Empty, 0);

        BaccaratTable table = BaccaratTable.Instance;
        BaccaratPlayer player = table.GetMyBaccaratPlayer();
        int potInfoIndex = player.GetPotInfoIndex();
        long currentMoney = table.GetPotMoneyFromPotInfo(2, potInfoIndex);
        long maxBet = table.stakeInfo.maxBet;

		// Same rule as the player max bet, applied to side 2.
		long money = (maxBet - currentMoney);

		if (player._myPlayerInfo.info.money < money)
        {
            money = player._myPlayerInfo.info.money;
        }

        XXP_BACCARAT_Bet_C2R_1 req = new XXP_BACCARAT_Bet_C2R_1();
        req.side = 2;
        req.money = money;

        table.SendXRO(req);

        XXP_BACCARAT_Bet_R2C_1 res = new XXP_BACCARAT_Bet_R2C_1();
        res.sno = table._sno;
        res.side = 2;
        res.money = money;

        table.SendMessage(res.GetName(), res);
        table.tableClickEffect[2].SetActive(false);
        table.tableClickEffect[2].SetActive(true);
    }
    #endregion
}
