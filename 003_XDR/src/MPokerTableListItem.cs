/*
 * Shows one table row and, when clicked, starts joining that table. MPokerTableList calls Set with
 * the server's table info, which stores it and fills the labels, the seat gauge and the text
 * colors. OnJoin later reads the same stored info to join the table and to log an analytics event.
 */
using UnityEngine;
using UnityEngine.UI;

public class MPokerTableListItem : MonoBehaviour
{
    #region UI_components
    public Text stakes;
    public Text buyIn;
    public Text speed;
    public Text seats;
    public Image seatGauge;
    public Color disabledColor;
    #endregion

    /// <summary>
    /// Stored by Set so that OnJoin can use it.
    /// </summary>
    protected _POKER_TABLE_INFO tableInfo { get; private set; }

    protected bool disabled;

    public void OnJoin()
    {
        DebugLog.Print("[PokerTableItem]OnJoin");

        // Clicks on a hidden row are ignored.
        if (!gameObject.activeSelf)
            return;

        PopupManager.instance.ShowLoading(true);
        // The stake label uses integer division by 100: a stakes_small of 500 gives "STAKE_5_10".
        ToastAnalyticsController.TraceEvent("ENTER_TABLE_HOLDEM", "SHOWTABLE_JOIN", "STAKE_" + (tableInfo.table.stakes_small / 100).ToString() + "_" + (tableInfo.table.stakes_small * 2 / 100).ToString(), tableInfo.table.size + "_" + tableInfo.table.speed, 0);
        PokerSpawner.instance.pokerLobby.OnJoinTable(tableInfo.table.stakes_small, tableInfo.table.size, tableInfo.table.speed, tableInfo.table.no);
        PokerSpawner.instance.pokerLobby.SaveFilterOption();
    }

    public void Set(_POKER_TABLE_INFO data)
    {
        tableInfo = data;
        Set(tableInfo.table.no, tableInfo.table.stakes_small, tableInfo.table.buyin_min, tableInfo.table.buyin_max, tableInfo.table.speed, tableInfo.table.current, tableInfo.table.size);
    }

    void Set(long roomNo, long smallBlind, long buyinMin, long buyinMax, int speedOption, int currentSize, int size)
    {
        stakes.text = Utility.MoneyToString(smallBlind, true, M2S_OPT.SHOW_TENTH_PLACE) + " / " + Utility.MoneyToString(smallBlind * 2, true, M2S_OPT.SHOW_TENTH_PLACE);
        buyIn.text = Utility.MoneyToString(buyinMin, true, M2S_OPT.SHOW_TENTH_PLACE) + " - " + Utility.MoneyToString(buyinMax, true, M2S_OPT.SHOW_TENTH_PLACE);
        speed.text = LanguagePack.GetMultiLingualText(speedOption == 1 ? "POKER_LOBBY_FILTER_SPEED_NORMAL" : "POKER_LOBBY_FILTER_SPEED_FAST");
        seats.text = currentSize + "/" + size;

        // The gauge is hidden for empty tables or for counts above the table size. Otherwise its
        // right edge is pulled left by the empty share of 284 units: 3 of 6 seats gives 0.5 * 284
        // - 284 = -142.
        if (currentSize == 0 || currentSize > size)
        {
            seatGauge.gameObject.SetActive(false);
        }
        else
        {
            seatGauge.rectTransform.offsetMax = new Vector2((float)currentSize / (float)size * 284 - 284, seatGauge.rectTransform.offsetMax.y);
        }

        // The row is greyed out when the table is full or when the player's chips are below the
        // minimum buy-in.
        if (currentSize == size || GlobalData.Chips < buyinMin)
        {
            disabled = true;
            stakes.color = disabledColor;
            buyIn.color = disabledColor;
            speed.color = disabledColor;
        }
        else
        {
            disabled = false;
            stakes.color = new Color(0.878431392f, 0.7137255f, 0.372549027f, 1f);
            buyIn.color = Color.white;
            speed.color = Color.white;
        }
    }
}
