/*
 * Shows the connect bonus as a breakdown for chips and carats: the balance before the bonus, the
 * bonus itself and the total. The earlier balance is found by subtracting the bonus from the
 * current GlobalData balance, so the bonus must already be included when Start runs. Carat values
 * are multiplied by 100 before formatting, while chip values are passed as they are. Closing sends
 * the current balances to the lobby.
 */
using UnityEngine.UI;

public class FirstLoginPopup : PopupBase
{
    public Text currentChip;
    public Text currentCarat;
    public Text bonusChip;
    public Text bonusCarat;
    public Text totalChip;
    public Text totalCarat;

    void Start()
    {
        bonusChip.text = Utility.MoneyToString(GlobalData.ConnectBonusChip);
        bonusCarat.text = Utility.MoneyToString(GlobalData.ConnectBonusCarat * 100);

        // For example, with Chips 1500 and ConnectBonusChip 500, this shows 1000, the bonus row
        // 500 and the total 1500.
        currentChip.text = Utility.MoneyToString(GlobalData.Chips - GlobalData.ConnectBonusChip);
        currentCarat.text = Utility.MoneyToString((GlobalData.Carats - GlobalData.ConnectBonusCarat) * 100);

        totalChip.text = Utility.MoneyToString(GlobalData.Chips);
        totalCarat.text = Utility.MoneyToString(GlobalData.Carats * 100);
    }

    public void OnClickCollect()
    {
        OnClose();
    }

    public override void OnClose()
    {
        MCasinoLobby.instance.UpdateAccount(GlobalData.Chips, GlobalData.Carats);
        base.OnClose();
    }
}
