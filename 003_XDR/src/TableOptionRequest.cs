/// <summary>
/// Requests poker table data for one type and game type from the lobby server, and counts the
/// replies still pending so a loading indicator stays up while any are outstanding.
/// </summary>
public class TableOptionRequest
{
    private ushort _type;
    private GAME_TYPE _gameType;

    private int _waitingCnt;

    /// <summary>
    /// Private, so every instance gets its type and game type through the other constructor.
    /// </summary>
    private TableOptionRequest() { }
    public TableOptionRequest(ushort type, GAME_TYPE gameType)
    {
        _type = type;
        _gameType = gameType;
        _waitingCnt = 0;
    }

    public int waitingCnt
    {
        get { return _waitingCnt; }
        set
        {
            // The loading indicator is shown while the count is positive and hidden when it
            // reaches zero or below.
            if (null != PopupManager.instance)
                PopupManager.instance.ShowLoading(value > 0);

            _waitingCnt = value;
        }
    }

    public void AskTableInfo()
    {
        // Nothing is sent or counted while disconnected, so the pending count stays balanced.
        if (!NetController.IsConnected) return;

        // Unlike the other two requests, this one does not raise the pending count, and
        // RecievedTableInfo does not lower it.
        var msg = new XXP_POKER_GetTalbeInfoList_C2L_1();
        msg.type = _type;
        msg.subType = (ushort)_gameType;
        NetController.Instance.Send(msg);
    }

    public void AskTableOption()
    {
        if (!NetController.IsConnected) return;
        var msg = new XXP_POKER_GetTableOption_C2L_1();
        msg.type = _type;
        msg.subType = (ushort)_gameType;
        NetController.Instance.Send(msg);

        waitingCnt++;
    }

    public void AskStakes()
    {
        if (!NetController.IsConnected) return;
        var msg = new XXP_POKER_GetGoodStakeInfo_C2L_1();
        msg.type = _type;
        msg.subType = (ushort)_gameType;
        msg.userNo = 0;
        NetController.Instance.Send(msg);

        waitingCnt++;
    }

    public void RecievedStakes()
    {
        // Each reply must match one earlier request, or the count drifts and the indicator stays
        // on or goes off early.
        waitingCnt--;
    }

    public void RecievedTableOption()
    {
        waitingCnt--;
    }

    public void RecievedTableInfo()
    {
    }
}
