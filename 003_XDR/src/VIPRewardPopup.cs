/*
 * Shows the monthly VIP reward the server granted: chips, carats and the class it was earned at.
 * It keeps the raw totals so OnClose can add them to the displayed account. Show blocks the next
 * step of the queued flow, and OnClose releases it, releases the account-update hold and records
 * analytics.
 */
using UnityEngine;
using DATA;
using UnityEngine.UI;

public class VIPRewardPopup : PopupBase
{
    public Text classTxt;
    public Text chipTxt;
    public Text caratTxt;
    public VIPClassListItem classItem;

    protected long totalChip;
    protected long totalCarat;
    public override void Init(params object[] args)
    {
        // The as-cast yields null for a message of any other type, and the hard cast in
        // _OnResponseVIPReward then accepts that null.
        if (args.Length > 0)
        {
            XXP_CASINO_VIPReward_L2C_2 res = args[0] as XXP_CASINO_VIPReward_L2C_2;

            SetInfo(res);
        }
    }

    void Start()
    {
        if (NetController.IsConnected == false) return;
    }

    public override void Show()
    {
        base.Show();
        GlobalData.bProcessNext = false;
    }

    public override void OnClose()
    {
        base.OnClose();

         // The lobby balance is updated from the UI values plus this reward. totalChip is in
         // hundredths, matching GlobalData.UIChips, while analytics receives whole chips (chip /
         // 100).
         MCasinoLobby.instance.UpdateAccount(GlobalData.UIChips + totalChip, GlobalData.UICarats + totalCarat);

        {//analytics
            GlobalData.HoldUpdatingAccount = false;

            GlobalData.bProcessNext = true;

            ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_COLLECT_VIPREWARD", ToastAnalyticsController.MoneyType.CHIP, totalChip / 100);
            ToastAnalyticsController.TraceMoneyAcquisition("CARATGET_COLLECT_VIPREWARD", ToastAnalyticsController.MoneyType.CARAT, totalCarat);
            ToastAnalyticsController.TraceEvent("COLLECT", "VIPREWARD", string.Empty, string.Empty, 0);
        }
    }

    public void SetInfo(XDR.IMessage message)
    {
        _OnResponseVIPReward(message);
    }

    private void _OnResponseVIPReward(XDR.IMessage message)
    {
        XXP_CASINO_VIPReward_L2C_2 vipReward_L2C_2 = (XXP_CASINO_VIPReward_L2C_2)message;

        // Chips are displayed divided by 100, so 150000 shows as "1,500". The totals below keep
        // the undivided values.
        chipTxt.text = string.Format("{0:#,0}", vipReward_L2C_2.chip / 100);
        caratTxt.text = string.Format("{0:#,0}", vipReward_L2C_2.carat);
        classItem.SetVIPClass(vipReward_L2C_2.vipClass);
        classTxt.text = string.Format("<color=#ffffff>{0}</color> <b>{1}</b>", LanguagePack.GetMultiLingualText("POP_VIP_REWARD_THISMONTH"), VIPPopup.GetVIPClassName((byte)vipReward_L2C_2.vipClass));

        
        totalChip = vipReward_L2C_2.chip;
        totalCarat = vipReward_L2C_2.carat;
    }

}
