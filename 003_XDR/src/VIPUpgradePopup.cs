/*
 * Steps through a list of VIP class upgrades, one screen each. SetInfo resets the step and totals,
 * takes the server's list, shows the first entry and sets GlobalData.VipClass to the last entry's
 * class. Each OnCollect shows the next entry until the list is used up, then closes. OnClose
 * queues the follow-up popups and refreshes the lobby balance with the upgrade chips. It releases
 * the flags that Show set and refreshes an open shop's VIP bonus rates.
 */
using UnityEngine;
using System.Collections.Generic;
using DATA;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VIPUpgradePopup : PopupBase
{
    public VIPClassListItem classItem;
    public Text classTxt;
    public Text chipTxt;
    public Text purchaseRewardTxt;
    public Text timeBonusTxt;
    public Text monthlyRewardTxt;
    
    private List<XXP_CASINO_VIPClassUpgrade_1> _upgradeList = new List<XXP_CASINO_VIPClassUpgrade_1>();
    private long _totalChip = 0;
    private long _totalCarat = 0;
    private int _index = 0;
    public override void Init(params object[] args)
    {
        if (args.Length > 0)
        {
            XXP_CASINO_VIPClassUpgrade_L2C_2 res = args[0] as XXP_CASINO_VIPClassUpgrade_L2C_2; 
            SetInfo(res);
        }
    }

    public override void Show()
    {
        base.Show();
        GlobalData.bProcessNext = false;
    }

    public override void OnClose()
    {
        // The popups queued for the upgrade trigger are requested before the base close.
        PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.VIP_UPGRADE);
        base.OnClose();

        string scneName = SceneManager.GetActiveScene().name;
        if (scneName.Equals(SceneType.Lobby.ToString()))
        {
            // The displayed balance is only raised when the server balance already differs from
            // the UI and covers the UI amount plus the upgrade chips. Otherwise it is left for the
            // normal account update.
            if (GlobalData.Chips != GlobalData.UIChips
                && GlobalData.Chips >= (GlobalData.UIChips + _totalChip))
            {
                MCasinoLobby.instance.UpdateAccount(GlobalData.UIChips + _totalChip, GlobalData.UICarats + _totalCarat);
            }
        }
        GlobalData.HoldUpdatingAccount = false;
        GlobalData.bProcessNext = true;

        // An open shop recalculates its bonus rates, because the class has just changed.
        var shopPopup = GameObject.FindObjectOfType<ShopPopup2>();
        if(shopPopup != null)
        {
            shopPopup.ApplyVIPBonusRate();
            shopPopup.NotifyPurchase( false );
        }
    }

    public void SetInfo(XDR.IMessage message)
    {
        _index = 0;
        _totalChip = 0;
        _totalCarat = 0;
        _OnResponseVIPReward(message);
    }

    private void _OnResponseVIPReward(XDR.IMessage message)
    {
        XXP_CASINO_VIPClassUpgrade_L2C_2 VipUpGradeInfo_L2C = (XXP_CASINO_VIPClassUpgrade_L2C_2)message;
        // Clear empties the previous list object before the field is pointed at the message's own
        // list.
        _upgradeList.Clear();
        _upgradeList = VipUpGradeInfo_L2C.upgradeList;
        _SetUpgrade();
        // The last entry is taken as the class the player ends on.
        GlobalData.VipClass = VipUpGradeInfo_L2C.upgradeList[VipUpGradeInfo_L2C.upgradeList.Count-1].vipClass;

    }

    private void _SetUpgrade()
    {
        if (GlobalData.VIPRewardTableData == null) { _index++; return; }
        sbyte vipClass = _upgradeList[_index].vipClass;
        sbyte changeType = _upgradeList[_index].changeType;
        XXP_CASINO_VIPClass_2 classInfo = GlobalData.VIPRewardTableData.classList[vipClass];
        string className = string.Format("<b>{0}</b>", VIPPopup.GetVIPClassName((byte)vipClass));
        classTxt.text = string.Format(LanguagePack.GetMultiLingualText("POP_VIP_LEVELUP"), className);

        classItem.SetVIPClass(vipClass);
        // Entries whose changeType is not 1 get the table's after2ndUpgradeReward share. With an
        // upgradeReward of 500000 and a rate of 0.5 → 50, the reward is 500000 * 50 / 100 =
        // 250000, shown as "2,500" after dividing by 100.
        int hendiAfter2ndUpgradeReward = (int)(GlobalData.VIPRewardTableData.after2ndUpgradeReward * 100);
        long rewardCarat = classInfo.upgradeReward;
        if (changeType != 1)
        {
            rewardCarat = rewardCarat * hendiAfter2ndUpgradeReward / 100L;
        }
        chipTxt.text = string.Format("{0:#,0}", rewardCarat / 100);
        string purchaseRewardColor = string.Format("<b><color=#ffffff>+{0}%</color></b>", (long)(classInfo.purchaseReward * 100));
        purchaseRewardTxt.text = string.Format(LanguagePack.GetMultiLingualText("POP_VIP_LEVELUP_PURCHASEREWARD"), purchaseRewardColor);

        string timeBonusColor = string.Format("<b><color=#ffffff>+{0}%</color></b>", (long)(classInfo.timeBonus * 100));
        timeBonusTxt.text = string.Format(LanguagePack.GetMultiLingualText("POP_VIP_LEVELUP_TIMEBONUS"), timeBonusColor);

        // The opening tags and amount fill {0} of the localized template. The closing tags and the
        // localized chip word are appended after it as {1}.
        string monthlyRewardColor = string.Format("<b><color=#ffffff>{0:#,0}", classInfo.monthlyBonusChip / 100);
        monthlyRewardTxt.text = string.Format(LanguagePack.GetMultiLingualText("POP_VIP_LEVELUP_MONTHLYREWARD") + " {1}</color></b>",
            monthlyRewardColor, LanguagePack.GetMultiLingualText("POP_PROFILE_ME_CHIP"));

        // Adds the table's upgradeReward for each entry shown, which OnClose then adds to the UI
        // chip balance.
        _totalChip += classInfo.upgradeReward;

        // _index points at the next upgrade for OnCollect; it also moves when VIPRewardTableData
        // is null.
        _index++;
    }

    /// <summary>
    /// Shows the next entry while _index is inside the list, and closes once every entry has been
    /// shown.
    /// </summary>
    public void OnCollect()
    {
        if (_index < _upgradeList.Count)
        {
            _SetUpgrade();
        }
        else
        {
            OnClose();
        }
    }
}
