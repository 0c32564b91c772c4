/*
 * A Hold'em table built on the generic poker table. It follows the game phase from server
 * messages, from dealing through the flop, turn, river and result. It passes community cards to
 * the dealer view and to the history log. Hand cards are handled through the table's task queue.
 * It turns a server hand-rank number plus its cards into localized text or into the card frames to
 * light up. Its button handlers open the menu and the chat or dealer history views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Logger = Flush.Components.Logger;

public class HoldemTable : PokerTable
{
    /// <summary>
    /// Server rank numbers map straight onto these values: 0 is invalid, 1 is high card and so on
    /// up to 10 for royal flush. The member names double as language-pack keys in GetRankText.
    /// </summary>
    public enum HAND_RANK
    {
        HANDS_RANK_INVALID = 0,
        POKER_HANDRANKING_HIGHCARD,
        POKER_HANDRANKING_ONEPAIR,
        POKER_HANDRANKING_TWOPAIR,
        POKER_HANDRANKING_3OFAKIND,
        POKER_HANDRANKING_STRAIGHT,
        POKER_HANDRANKING_FLUSH,
        POKER_HANDRANKING_FULLHOUSE,
        POKER_HANDRANKING_4OFAKIND,
        POKER_HANDRANKING_STRAIGHTFLUSH,
        POKER_HANDRANKING_ROYALFLUSH
    };

    public Button _menuButton;
    public GameObject _menu;
    public RectTransform _menuBg;
    public GameObject _chinaLogo;

    /// <summary>
    /// Written only by the message handlers below. Rank messages are filtered by comparing this
    /// value against FLOP.
    /// </summary>
    [SerializeField()]
    protected PHASE _phase = PHASE.NONE;

    public PHASE phase
    {
        get
        {
            return this._phase;
        }
    }

    protected override void Start()
    {
        base.Start();

        // The menu starts hidden. OnClickMenu and OnMenuClose swap it with the menu button.
        _menu.SetActive(false);
    }

    protected override void DistributeCards()
    {
        AddTask(new CardDistribution(2));
    }

    public override string GetRankText(uint type)
    {
        // The enum name is the lookup key; for example 6 looks up "POKER_HANDRANKING_FLUSH". A
        // number outside the enum turns into its digits, such as "12".
        return LanguagePack.GetMultiLingualText(((HoldemTable.HAND_RANK)type).ToString());
    }

    public override string GetFullRankText(uint type, List<_CARD> cards)
    {
        // Keeps every card's rank in order, duplicates included, unlike the short form below.
        List<int> Ranks = cards.Select(c => c.rank).ToList();
        string rank = GetRankText(type);

        return PokerTable.FormatRank(rank, Ranks.ToArray());
    }

    public override string GetRankText(uint type, List<_CARD> cards)
    {
        // Distinct keeps the first occurrence order. For example ranks 10,10,4,4,13 become
        // [10,4,13], so two pair is worded with 10 and 4.
        List<int> Ranks = cards.Select(c => c.rank).Distinct().ToList();
        string s = string.Empty;
        if (Ranks.Count == 0)
        {
            DebugLog.Error("unable to resolve rank.");
            return s;
        }

        string rank = GetRankText(type);
        switch ((HAND_RANK)type)
        {
            case HAND_RANK.POKER_HANDRANKING_HIGHCARD:
                s = FormatRank(rank, Ranks[0]);
                break;
            case HAND_RANK.POKER_HANDRANKING_ONEPAIR:
                s = FormatRank(rank, Ranks[0]);
                break;
            case HAND_RANK.POKER_HANDRANKING_TWOPAIR:
                // Two pair and full house read Ranks[1], so the cards must hold at least two
                // distinct ranks.
                s = FormatRank(rank, Ranks[0], Ranks[1]);
                break;
            case HAND_RANK.POKER_HANDRANKING_3OFAKIND:
                s = FormatRank(rank, Ranks[0]);
                break;
            case HAND_RANK.POKER_HANDRANKING_STRAIGHT:
                s = FormatRank(rank, Ranks[0]);
                break;
            case HAND_RANK.POKER_HANDRANKING_FLUSH:
                s = FormatRank(rank, Ranks[0]);
                break;
            case HAND_RANK.POKER_HANDRANKING_FULLHOUSE:
                s = FormatRank(rank, Ranks[0], Ranks[1]);
                break;
            case HAND_RANK.POKER_HANDRANKING_4OFAKIND:
                s = FormatRank(rank, Ranks[0]);
                break;
            case HAND_RANK.POKER_HANDRANKING_STRAIGHTFLUSH:
                s = FormatRank(rank, Ranks[0]);
                break;
            case HAND_RANK.POKER_HANDRANKING_ROYALFLUSH:
                // A royal flush is fully described by its name, so no rank is added.
                s = FormatRank(rank);
                break;
            // Type numbers outside the enum match no case and fall through to the empty string.
            case HAND_RANK.HANDS_RANK_INVALID:
                DebugLog.Error("invalid rank");
                s = "";
                break;
        }

        return s;
    }

    public override List<int> GetRankList(uint type, List<_CARD> cards)
    {
        // An empty list returns null, not an empty list. HoldemSeat.Emphasize hands the result
        // straight to both highlight calls.
        if (cards.Count == 0)
        {
            DebugLog.Error("unable to resolve rank.");
            return null;
        }

        // The number of leading cards that form the rank. The default of 1 stays for invalid or
        // unknown types.
        int create = 1;

        switch ((HAND_RANK)type)
        {
            case HAND_RANK.POKER_HANDRANKING_HIGHCARD:
                create = 1;
                break;
            case HAND_RANK.POKER_HANDRANKING_ONEPAIR:
                create = 2;
                break;
            case HAND_RANK.POKER_HANDRANKING_TWOPAIR:
                // Two pair lights four cards; the kicker is left out.
                create = 4;
                break;
            case HAND_RANK.POKER_HANDRANKING_3OFAKIND:
                create = 3;
                break;
            case HAND_RANK.POKER_HANDRANKING_STRAIGHT:
                create = 5;
                break;
            case HAND_RANK.POKER_HANDRANKING_FLUSH:
                create = 5;
                break;
            case HAND_RANK.POKER_HANDRANKING_FULLHOUSE:
                create = 5;
                break;
            case HAND_RANK.POKER_HANDRANKING_4OFAKIND:
                create = 4;
                break;
            case HAND_RANK.POKER_HANDRANKING_STRAIGHTFLUSH:
                create = 5;
                break;
            case HAND_RANK.POKER_HANDRANKING_ROYALFLUSH:
                create = 5;
                break;
            case HAND_RANK.HANDS_RANK_INVALID:
                DebugLog.Error("invalid rank");
                break;
        }

        List<int> _frames = new List<int>();
        // Takes the first cards only, so the list must start with the ranking cards. If it is too
        // short, the error is logged and the frames gathered so far are returned; for example one
        // pair with a single card gives one frame.
        for (int i = 0; i < create; ++i)
        {
            if (i >= cards.Count)
            {
                DebugLog.Error("invalid rank");
                break;
            }
            _frames.Add(Card.ToFrame(cards[i]));
        }

        return _frames;
    }

    public override void OnXRO_JoinRoom(XR_Ans_JoinRoom_R2C_1 xrMsg, XDR.IMessage[] messages)
    {
        // With only one message, neither the phase nor the base join handling runs. A second
        // message of another type reaches OnMessage as null and is only logged.
        if (messages.Length > 1)
        {
            XXP_POKER_JoinRoom_R2C_2 msg = messages[1] as XXP_POKER_JoinRoom_R2C_2;
            OnMessage(msg);

            base.OnXRO_JoinRoom(xrMsg, messages);
        }
    }

    public override void OnXRO_RestoreRoom(XR_Ans_JoinRoom_R2C_1 xrMsg, XDR.IMessage[] messages)
    {
        // On restore the poker info is found by type, not by position. If it is absent, the phase
        // keeps its previous value.
        XXP_POKER_JoinRoom_R2C_2 msg1 = XLOController.GetMessage<XXP_POKER_JoinRoom_R2C_2>(messages);
        if (msg1 != null)
        {
            OnMessage(msg1);
        }
        
        base.OnXRO_RestoreRoom(xrMsg, messages);

        // The rank and hand cards are redrawn only for a player still in the hand (playing or
        // all-in). The restore rank message is read without a null check.
        if (self)
        {
            USER_STATE state = self.state;
            if (state.Equals(USER_STATE.ALLIN) || state.Equals(USER_STATE.PLAY))
            {
                XXP_POKER_RestoreJoinRoom_R2C_2 msg3 = XLOController.GetMessage<XXP_POKER_RestoreJoinRoom_R2C_2>(messages);
                self.seat.ShowRank(msg3.rank.type, msg3.rank.cards);

                tab.SetCard(self.cards);
            }
        }

        // After restoring, pending tasks and the seat locater's coroutines are dropped before the
        // dealer is placed.
        RemoveAllTask();
        _seatLocater.StopAllCoroutines();

        SetDealer();
    }

    protected void OnMessage(XXP_POKER_JoinRoom_R2C_2 msg)
    {
        if (msg != null)
        {
            // The server state number is cast directly, so it must share its numbering with PHASE.
            this._phase = (PHASE)(int)msg.info.state;
        }
        else
        {
            Logger.Log("XXP_POKER_JoinRoom_R2C_2 is null");
        }
    }

    protected override void OnMessage(XXP_POKER_EndHandCardsDelivery_R2C_1 msg)
    {
        base.OnMessage(msg);

        // Queued so it runs after earlier queued work, such as the card assignment below. The
        // object may be destroyed by then, hence the checks on this and self.
        this.AddTask(new Action(() =>
        {
            if (this && this.self)
            {
                this.tab.PeekCard(this.self.cards);
            }
        }));
    }

    protected override void OnMessage(XXP_POKER_HandCardsDelivery_R2C_1 msg)
    {
        this.AddTask(new Action(() =>
        {
            Person p = this.self;
            if (p)
            {
                // Assigned inside a queued task rather than at once, so the cards change in step
                // with other queued table work.
                p.cards = msg.hands.ConvertAll<int>(Card.ToFrame);
            }
        }));
    }

    protected override void OnMessage(XXP_POKER_DealGame_R2C_1 msg)
    {
        this._phase = PHASE.READY;

        base.OnMessage(msg);
    }

    protected override void OnMessage(XXP_POKER_GameResult_R2C_1 msg)
    {
        this._phase = PHASE.SHOWDOWN;

        base.OnMessage(msg);
    }

    protected void OnMessage(XXP_HOLDEM_Preflop_R2C_1 msg)
    {
        this._phase = PHASE.PREFLOP;

        _history.LogPreFlop();
    }

    protected void OnMessage(XXP_HOLDEM_Flop_R2C_1 msg)
    {
        this._phase = PHASE.FLOP;

        // On a wrong card count the phase is already FLOP, but neither the dealer nor the history
        // is updated.
        if (msg.communityCards.Count != 3)
        {
            DebugLog.Error("invalid flop card count : " + msg.communityCards.Count);
            return;
        }

        int c1 = Card.ToFrame(msg.communityCards[0]);
        int c2 = Card.ToFrame(msg.communityCards[1]);
        int c3 = Card.ToFrame(msg.communityCards[2]);

        this._dealer.Flop(c1, c2, c3);

        _history.LogFlop(c1, c2, c3);
    }

    protected void OnMessage(XXP_HOLDEM_Turn_R2C_1 msg)
    {
        this._phase = PHASE.TURN;

        // Unlike the flop, turn and river cards are not written to the history.
        int c = Card.ToFrame(msg.card);

        this._dealer.Turn(c);
    }

    protected void OnMessage(XXP_HOLDEM_River_R2C_1 msg)
    {
        this._phase = PHASE.RIVER;

        int c = Card.ToFrame(msg.card);

        this._dealer.River(c);
    }

    protected override void OnMessage(XXP_POKER_HandRank_R2C_1 msg)
    {
        // Only phases declared after FLOP in PHASE let the rank through; earlier phases drop it
        // silently.
        if (this._phase > PHASE.FLOP)
        {
            base.OnMessage(msg);
        }
    }

    public void OnClickMenu()
    {
        this._menuButton.gameObject.SetActive(false);
        this._menu.SetActive(true);

        RefreshControl();
    }

    public void OnMenuClose()
    {
        this._menuButton.gameObject.SetActive(true);
        this._menu.SetActive(false);
    }

    public void OnClickChat()
    {
        _history.gameObject.SetActive(true);
        _history.Refresh(History.Category.Chat);
        // Chat opens the history on its chat category and then opens the emoticon picker.
        _history.OnClickEmoticon();
    }

    public void OnClickDealerChat()
    {
        _history.gameObject.SetActive(true);
        _history.Refresh(History.Category.Dealer);
    }
}
