/*
 * Shows the chip reward for watching a free video and runs the collect sequence around it.
 * OnClickCollect plays the particle effect, locks the three buttons and sends the reward request
 * once while isUnpaid is set. Update waits for the effect to stop, and half a second later
 * EndCollectEffect unlocks the buttons, asks an attached poker or baccarat table to recheck its
 * session, requests the account and closes the popup. Init keeps the server reward message, and
 * Show adds its chip amount to the scene roots while a baccarat game is running. SetPokerTable and
 * SetBaccaratTable supply the table references that decide what EndCollectEffect and MoveToLobby
 * do.
 */
using UnityEngine;
using UnityEngine.UI;
using XDR;

public class FreeVideoRewardPopup : PopupBase
{
    public Button closeBtn, collectBtn, touchRectBtn;
    public Text getCoin;
    public ParticleSystem collectEffect;

    public bool isUnpaid;
    private PokerTable pokerTable;
    private BaccaratTable baccaratTable;
    bool isCollect;
    /// <summary>
    /// Reward message passed to Init. When it is present, Show pushes its chip amount to the
    /// baccarat scene.
    /// </summary>
    private XXP_CASINO_GetFreeVideoReward_L2C_1 _msg = null;
    public override void Init(params object[] args)
    {
        _msg = null;
        // With no arguments _msg stays null, so Show skips the money update.
        if (args.Length > 0)
        {
            _msg = args[0] as XXP_CASINO_GetFreeVideoReward_L2C_1;
            getCoin.text = Utility.MoneyToString(_msg.chip);
        }
    }

    public override bool IsAvailable()
    {
        if (GlobalData.IsBaccaratOnVIPRoom)
            return false;
        else
            return true;
    }

    void Start()
    {
        getCoin.text = Utility.MoneyToString(FreeVideoProc.FreeVideoRewardChip);
        collectEffect.Stop();
        isCollect = false;
        closeBtn.interactable = true;
        collectBtn.interactable = true;
        touchRectBtn.interactable = true;
    }

    public void Update()
    {
        // isCollect is cleared first, so the delayed call is scheduled once per collect even
        // though the effect stays stopped on later frames.
        if (isCollect && collectEffect.isStopped)
        {
            isCollect = false;
            Invoke("EndCollectEffect", 0.5f);
        }
    }

    public void OnClickCollect()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        collectEffect.Play();
        isCollect = true;
        closeBtn.interactable = false;
        collectBtn.interactable = false;
        touchRectBtn.interactable = false;


        // 비디오 시청 보상 받기 요청
        if (isUnpaid)
        {
            // The flag is cleared before sending, so another tap sends no second reward request
            // until isUnpaid is set again from outside.
            isUnpaid = false;
            FreeVideoProc.instance.Send_XXP_CASINO_GetFreeVideoReward_C2L_1();
        }
    }

    public void EndCollectEffect()
    {
        closeBtn.interactable = true;
        collectBtn.interactable = true;
        touchRectBtn.interactable = true;
        // Only the poker table refreshes its wallet display here. Baccarat money is added in Show
        // through AddMyPlayerMoney.
        if(pokerTable != null)
        {
            // TTL 체크를 강제한다
            XXP_POKER_EnsureSessionTime_C2R_1 ensureSessionMsg = new XXP_POKER_EnsureSessionTime_C2R_1();
            ensureSessionMsg.ttl = 0;
            pokerTable.Send(ensureSessionMsg);

            // 애니메이션이 끝나면 지갑을 업데이트 한다
            pokerTable.wallet.Show(pokerTable, true);
        }

        if (baccaratTable != null)
        {
            // TTL 체크를 강제한다
            XXP_BACCARAT_EnsureSessionTime_C2R_1 ensureSessionMsg = new XXP_BACCARAT_EnsureSessionTime_C2R_1();
            ensureSessionMsg.ttl = 0;
            baccaratTable.SendXRO(ensureSessionMsg);
        }

        // The account request runs in every case, with or without a table, before the popup
        // closes.
        XXP_CASINO_GetAccount_C2L_1 msg = new XXP_CASINO_GetAccount_C2L_1();
        NetController.Instance.Send(msg);

        OnClose();
    }

    public void MoveToLobby()
    {
        // With a poker table attached nothing happens. A baccarat table leaves its room and loads
        // the lobby. With no table, only the account is requested.
        if (pokerTable != null)
            return;

        if (baccaratTable != null)
        {
            XR_Req_LeaveRoom_C2R_1 msg1 = new XR_Req_LeaveRoom_C2R_1();
            msg1.roomID.type = 5;
            msg1.roomID.subType = 1;
            msg1.roomID.roomNo = baccaratTable.GetRoomNo();
            XXP_BACCARAT_LeaveRoom_C2R_1 msg2 = new XXP_BACCARAT_LeaveRoom_C2R_1();
            // Both leave messages go out in one Send call before the lobby scene is loaded.
            NetController.Instance.Send(msg1, msg2);

            SystemScript.LoadLevel(SceneType.Lobby);
        }
        else
        {
            XXP_CASINO_GetAccount_C2L_1 msg = new XXP_CASINO_GetAccount_C2L_1();
            NetController.Instance.Send(msg);
        }
    }

    public void SetPokerTable(PokerTable table = null)
    {
        this.pokerTable = table;
    }

    public void SetBaccaratTable(BaccaratTable table = null)
    {
        this.baccaratTable = table;
    }

    public override void Show()
    {
        base.Show();

        PopupManager.instance.ShowLoading(false);

        // Each GameObject tagged SceneRoot gets the message. DontRequireReceiver lets roots
        // without an AddMyPlayerMoney method ignore it.
        if(_msg != null && Casino.currentStage == Casino.STAGE.BaccaratGame)
        {
            var objList = GameObject.FindGameObjectsWithTag("SceneRoot");
            foreach (var obj in objList)
            {
                obj.SendMessage("AddMyPlayerMoney", _msg.chip, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
