/*
 * Holds the VIP popup, which has four tabs: status, benefits, points and history. Init picks which
 * tab opens. Show selects that tab and, when connected, sends the status, history and
 * recommended-product requests in one batch with a loading indicator. The response handlers send
 * each reply to the panel component on the matching tab. The history reply and the empty product
 * ID case are the paths shown here that hide the loading indicator.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class VIPPopup : PopupBase
{
    /// <summary>
    /// The numeric values 0 to 7 are the class numbers used as indexes elsewhere. VIPStatus treats
    /// 7 as the highest class.
    /// </summary>
    public enum ClassType
    {
        FAMILY = 0,
        ROYAL,
        BRONZE,
        SILVER,
        GOLD,
        PLATINUM,
        DIAMOND,
        INFINITY,
    }

    public enum TabType
    {
        STATUS = 0,
        BENEFIT,
        POINT,
        HISTORY,
    }

    private int _openToggleIndex = 0;

    /// <summary>
    /// Builds a language key from the enum name, so class 4 becomes "MAIN_VIP_CLASS_GOLD_MB". A
    /// number with no enum member turns into its digits, giving a key such as
    /// "MAIN_VIP_CLASS_9_MB".
    /// </summary>
    public static string GetVIPClassName(byte vipClass)
    {
        string className = ((ClassType)System.Enum.ToObject(typeof(ClassType), vipClass)).ToString();
        return LanguagePack.GetMultiLingualText("MAIN_VIP_CLASS_" + className + "_MB");
    }

    public override void Init(params object[] args)
    {
        // args[0] is parsed from its string form as a tab index. A null first argument keeps the
        // index from the previous opening. Only an empty args array resets it to STATUS.
        if (args.Length > 0)
        {
            if (args[0] != null)
            {
                _openToggleIndex = int.Parse(args[0].ToString());
            }
        }
        else
        {
            _openToggleIndex = (int)TabType.STATUS;
        }
    }

    void Start()
    {
        if (NetController.IsConnected == false)
        {
        }
    }

    public override void Show()
    {
        base.Show();

        // The tab is selected before the connection check, so the popup still opens on the
        // requested tab when offline, just without fresh data.
        SelectToggle(_openToggleIndex);

        if (NetController.IsConnected == false) return;
        PopupManager.instance.ShowLoading(true);
        List<XDR.IMessage> msgList = new List<XDR.IMessage>();
        msgList.Add(LobbyPacket.MakeMessage_VIPStatus2());
        msgList.Add(LobbyPacket.MakeMessage_VIPHistory2(_userNo));
        msgList.Add(LobbyPacket.MakeMessage_VIPRecommendProduct());

        NetController.Instance.Send(msgList.ToArray());
    }

    void XXP_CASINO_GetVIPStatus_L2C_2(XDR.IMessage message)
    {
        XXP_CASINO_GetVIPStatus_L2C_2 response = (XXP_CASINO_GetVIPStatus_L2C_2)message;
        VIPStatus statusPanel = _togglePanelList[(int)TabType.STATUS].GetComponent<VIPStatus>();
        statusPanel.SetData(response.status);
    }
    void XXP_CASINO_GetVIPHist_L2C_2(XDR.IMessage message)
    {
        XXP_CASINO_GetVIPHist_L2C_2 response = (XXP_CASINO_GetVIPHist_L2C_2)message;
        VIPHistory panel = _togglePanelList[(int)TabType.HISTORY].GetComponent<VIPHistory>();
        panel.SetData(response.histList);

        if (PopupManager.instance)
        {
            PopupManager.instance.ShowLoading(false);
        }
    }

    /// <summary>
    /// Only replies whose type equals 61442 are handled. Others are ignored without hiding the
    /// loading indicator.
    /// </summary>
    public void XXP_CASINO_GetPurchaseProductID_L2C_1(XDR.IMessage message)
    {
        XXP_CASINO_GetPurchaseProductID_L2C_1 ProductID_L2C = (XXP_CASINO_GetPurchaseProductID_L2C_1)message;
        if (ProductID_L2C.type == 61442)
        {
            if (ProductID_L2C.productid.Equals(string.Empty))
            {
                DebugLog.Error("Vip.XXP_CASINO_GetPurchaseProductID_L2C_1 productid is empty:" + ProductID_L2C.productid);
                PopupManager.instance.ShowLoading(false);
                return;
            }

            UnityEngine.DebugLog.Print("VIPPopup ProductID : " + ProductID_L2C.productid);

            VIPPoint panel = _togglePanelList[(int)TabType.POINT].GetComponent<VIPPoint>();
            panel.SetData(ProductID_L2C.productid);
        }
    }

    public void OnClickAddPoint()
    {
        SelectToggle((int)TabType.POINT);
    }

    /// <summary>
    /// When a purchase was flagged, the flag is cleared and the popups queued for the purchase
    /// trigger are requested before the base close runs.
    /// </summary>
    public override void OnClose()
    {
        if( IsPurchase() )
        {
            NotifyPurchase(false);
            PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.PURCHASE);
        }

        base.OnClose();
    }
}
