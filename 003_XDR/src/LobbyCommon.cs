/*
 * Builds poker room requests for the lobby. Each request pairs a room join or leave header with a
 * poker payload and sends both in one call to the network controller. Room number 0 with create
 * set asks for a new room. Subclasses supply lobby navigation and the quick-start trigger.
 */
using UnityEngine;

public abstract class LobbyCommon : MonoBehaviour
{
    public abstract void BackToPrevLobby();
    public abstract void OnQuickSemiStart();

    public void QuickStart(ushort gameType, long stakes, int size, int speed)
    {
        XR_Req_JoinRoom_C2R_1 xrMsg = new XR_Req_JoinRoom_C2R_1();
        xrMsg.roomID.type = (int)GameType.Poker;
        xrMsg.roomID.subType = gameType;
        xrMsg.roomID.roomNo = 0;
        // Quick start always asks for a new room, as room 0 with create set.
        xrMsg.create = true;

        XXP_POKER_QuickSemiStart_C2R_2 msg = new XXP_POKER_QuickSemiStart_C2R_2();
        msg.stakes = stakes;
        msg.size = size;
        msg.speed = speed;

        NetController.Instance.Send(xrMsg, msg);
    }

    public void QuickStartBaccarat(ushort gameType)
    {
    }

    public void JoinGroup(ushort gameType, long stake, int size, int speed)
    {
        // Reorders its arguments to match the (size, speed, stake) overload. The request sent is
        // the same as the first QuickStart.
        QuickStart(gameType,size,speed,stake);
    }

    public void QuickStart(ushort gameType, int size, int speed, long stake)
    {
        XR_Req_JoinRoom_C2R_1 xrMsg = new XR_Req_JoinRoom_C2R_1();
        xrMsg.roomID.type = (int)GameType.Poker;
        xrMsg.roomID.subType = gameType;
        xrMsg.roomID.roomNo = 0;
        xrMsg.create = true;

        XXP_POKER_QuickSemiStart_C2R_2 msg = new XXP_POKER_QuickSemiStart_C2R_2();
        msg.stakes = stake;
        msg.size = size;
        msg.speed = speed;

        NetController.Instance.Send(xrMsg, msg);
    }

    public void JoinTable(ushort gameType, long stake, int size, int speed, long roomNo = 0)
    {
        XR_Req_JoinRoom_C2R_1 xrMsg = new XR_Req_JoinRoom_C2R_1();
        xrMsg.roomID.type = (int)GameType.Poker;
        xrMsg.roomID.subType = gameType;
        xrMsg.roomID.roomNo = roomNo;
        // Room 0 asks for a new room and any other number joins that room. For example, roomNo 0
        // gives create true, while 1234 gives false.
        xrMsg.create = roomNo == 0;

        XXP_POKER_JoinRoom_C2R_2 msg = new XXP_POKER_JoinRoom_C2R_2();
        msg.stake = stake;
        msg.size = size;
        msg.speed = speed;

        NetController.Instance.Send(xrMsg, msg);
    }

    public void LeaveRoom(ushort subType, long roomNo)
    {
        // The subtype and room number must name the room being left, since the poker payload
        // carries no fields.
        XR_Req_LeaveRoom_C2R_1 xrMsg = new XR_Req_LeaveRoom_C2R_1();
        xrMsg.roomID.type = (int)GameType.Poker;
        xrMsg.roomID.subType = subType;
        xrMsg.roomID.roomNo = roomNo;

        XXP_POKER_LeaveRoom_C2R_1 msg = new XXP_POKER_LeaveRoom_C2R_1();

        NetController.Instance.Send(xrMsg, msg);
    }
}
