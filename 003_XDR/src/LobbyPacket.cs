/*
 * Builds the request messages the client sends to the lobby server, one static factory per request
 * kind. Each method creates a fresh message object, copies its arguments into that object's fields
 * and returns it as an XDR.IMessage without sending it. The returned object can then be passed to
 * LobbyPacketHandler.Send. Only the Facebook-ID builder reads outside state and writes a log line;
 * every other method depends only on its arguments and fixed constants.
 */
using System;

using XDR;

public static class LobbyPacket
{
    /// <summary>
    /// The user number is not a parameter here: the message carries whatever
    /// LobbyNetworkController.GetMemberNo returns at the moment of the call, so the member number
    /// must already be known when this runs.
    /// </summary>
    public static XDR.IMessage MakeMessage_SetFBNumericID(Int64 numericID)
    {
        UnityEngine.DebugLog.Print("Send_XXP_CASINO_SetFBNumericID_C2L_1, numeric id : " + numericID);

        var c2l = new XXP_CASINO_SetFBNumericID_C2L_1();
        c2l.userNo = LobbyNetworkController.GetMemberNo();
        c2l.fbNumericID = numericID;

        return c2l;
    }
    
    /// <summary>
    /// Unlike the Facebook-ID request, this takes the target user number from the caller, so it can
    /// ask for any user's profile.
    /// </summary>
    public static XDR.IMessage MakeMessage_Profile(Int64 userNo)
    {
        var c2l = new XXP_CASINO_GetProfile_C2L_2();
        c2l.userNo = userNo;
        
        return c2l;
    }
    
    /// <summary>
    /// Both exclusion flags are copied unchanged; passing false for both sets neither exclusion in
    /// the request.
    /// </summary>
    public static XDR.IMessage MakeMessage_FriendCount(Int64 userNo, bool excludeInGameFriends, bool excludeLostFriends)
    {
        var c2l = new XXP_CASINO_GetFriendCount_C2L_1();
        c2l.userNo = userNo;
        c2l.excludeInGameFriends = excludeInGameFriends;
        c2l.excludeLostFriends = excludeLostFriends;

        return c2l;
    }

    /// <summary>
    /// The string is stored with no null, empty or length check, so whatever the caller passes is
    /// what gets sent.
    /// </summary>
    public static XDR.IMessage MakeMessage_NickName(String nickName)
    {
        var c2l = new XXP_CASINO_SetNickName_C2L_1();
        c2l.nickName = nickName;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_StatusMessage(String statusMessage)
    {
        var c2l = new XXP_CASINO_SetStatusMessage_C2L_1();
        c2l.statusMessage = statusMessage;
        
        return c2l;
    }
    
    /// <summary>
    /// Relation and friend requests carry only the other user's number; the request has no field
    /// for the caller's own number.
    /// </summary>
    public static XDR.IMessage MakeMessage_FriendRelation(Int64 opponentUserNo)
    {
        var c2l = new XXP_CASINO_GetRelation_C2L_1();
        c2l.opponentUserNo = opponentUserNo;

        return c2l;
    }

    public static XDR.IMessage MakeMessage_Location(Int64 userNo)
    {
        var c2l = new XXP_CASINO_GetLocation_C2L_1();
        c2l.userNo = userNo;
        
        return c2l;
    }

    /// <summary>
    /// type and subType are UInt16 values in the range 0 to 65535 and are copied without any
    /// validation.
    /// </summary>
    public static XDR.IMessage MakeMessage_GameStat(Int64 userNo, UInt16 type, UInt16 subType)
    {
        var c2l = new XXP_CASINO_GetGameStat_C2L_1();
        c2l.userNo = userNo;
        c2l.type = type;
        c2l.subType = subType;

        return c2l;
    }

    /// <summary>
    /// Built from the BACCARAT message family rather than a CASINO one, though it is filled the
    /// same way, from the given user number.
    /// </summary>
    public static XDR.IMessage MakeMessage_RecordOnLeague(Int64 userNo)
    {
        var c2l = new XXP_BACCARAT_GetRecordOnLeague_C2L_1();
        c2l.userNo = userNo;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_DismissFriend(Int64 opponentUserNo)
    {
        var c2l = new XXP_CASINO_DismissFriend_C2L_1();
        c2l.opponentUserNo = opponentUserNo;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_ProposedFriend(Int64 opponentUserNo)
    {
        var c2l = new XXP_CASINO_ProposeFriend_C2L_1();
        c2l.opponentUserNo = opponentUserNo;
        
        return c2l;
    }    

    public static XDR.IMessage MakeMessage_Like(Int64 opponentUserNo)
    {
        var c2l = new XXP_CASINO_Like_C2L_1();
        c2l.opponentUserNo = opponentUserNo;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_BlockUser(Int64 opponentUserNo)
    {
        var c2l = new XXP_CASINO_BlockUser_C2L_1();
        c2l.opponentUserNo = opponentUserNo;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_UnblockUser(Int64 opponentUserNo)
    {
        var c2l = new XXP_CASINO_UnblockUser_C2L_1();
        c2l.opponentUserNo = opponentUserNo;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_ChangeAccountInfo()
    {
        // No fields are set, so the request goes out with only its default field values.
        var c2l = new XXP_CASINO_ChangeAccountInfo_C2L_1();

        return c2l;
    }

    public static XDR.IMessage MakeMessage_BonusState()
    {
        var c2l = new XXP_CASINO_GetBonusState_C2L_2();
        
        return c2l;
    }
    
    public static XDR.IMessage MakeMessage_CollectTimeBonus()
    {
        var c2l = new XXP_CASINO_CollectTimeBonus_C2L_2();
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_CollectBetBonus()
    {
        var c2l = new XXP_CASINO_CollectBetBonus_C2L_1();
        
        return c2l;
    }
    
    //메일
    public static XDR.IMessage MakeMessage_NewMailCount1()
    {
        // The version 1 count request has no fields; version 2 below adds an inbox selector.
        var c2l = new XXP_CASINO_GetNewMailCount_C2L_1();

        return c2l;
    }

    public static XDR.IMessage MakeMessage_NewMailCount2(short inboxType)
    {
        var c2l = new XXP_CASINO_GetNewMailCount_C2L_2();
        // The inboxType argument goes into the contentType field; the mail builders below map it
        // the same way.
        c2l.contentType = inboxType;
        
        return c2l;
    }
    
    public static XDR.IMessage MakeMessage_ReceivedMails4(short inboxType, int pageNo, int pageSize)
    {
        // pageNo and pageSize are copied without range checks; for example pageNo 2 with pageSize
        // 20 is sent as exactly those two integers.
        var c2l = new XXP_CASINO_GetReceivedMails_C2L_4();
        c2l.contentType = inboxType;
        c2l.pageNo = pageNo;
        c2l.pageSize = pageSize;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_TakeAttachFromReceivedMail2(short inboxType, Int64 mailNo, Int64 senderUserNo)
    {
        var c2l = new XXP_CASINO_TakeAttachFromReceivedMail_C2L_2();
        c2l.contentType = inboxType;
        c2l.mailNo = mailNo;
        c2l.senderUserNo = senderUserNo;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_SentMails(int pageNo, int pageSize)
    {
        var c2l = new XXP_CASINO_GetSentMails_C2L_2();
        c2l.pageNo = pageNo;
        c2l.pageSize = pageSize;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_GetAllOfReceivedMails3(short contentType)
    {
        var c2l = new XXP_CASINO_GetAllOfReceivedMails_C2L_3();
        c2l.contentType = contentType;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_SendMail(Int64 recipientUserNo, Int64 chip = 0, Int64 carat = 0, String message = "")
    {
        // With only a recipient given, the request carries chip 0, carat 0 and an empty string
        // (not null) as the message.
        var c2l = new XXP_CASINO_SendMail_C2L_1();
        c2l.recipientUserNo = recipientUserNo;
        c2l.chip = chip;
        c2l.carat = carat;
        c2l.message = message;
        
        return c2l;
    }

    //VIP
    public static XDR.IMessage MakeMessage_VIPStatus2()
    {
        var c2l = new XXP_CASINO_GetVIPStatus_C2L_2();
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_VIPHistory2(Int64 userNo)
    {
        var c2l = new XXP_CASINO_GetVIPHist_C2L_2();
        // The userNo argument is stored in the sno field.
        c2l.sno = userNo;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_VIPRecommendProduct()
    {
        // This method takes no arguments and writes fixed type and os values into every request,
        // so editing these constants changes the request for every caller.
        var c2l = new XXP_CASINO_GetPurchaseProductID_C2L_1();
        c2l.type = 61442;
        c2l.os = 12;
        
        return c2l;
    }
    
    //랭킹
    public static XDR.IMessage MakeMessage_Ranking(int factor, sbyte period, bool past, int offset, int count)
    {
        // factor, period and past form the same ranking selector in all three ranking builders;
        // offset and count select a slice, e.g. offset 0 and count 50 ask from the start for 50
        // entries.
        var c2l = new XXP_CASINO_GetRanking_C2L_2();
        c2l.factor = factor;
        c2l.period = period;
        c2l.past = past;
        c2l.offset = offset;
        c2l.count = count;
        
        return c2l;
    }
    
    public static XDR.IMessage MakeMessage_RankingListAround(int factor, sbyte period, bool past, int up = 0, int down = 0)
    {
        var c2l = new XXP_CASINO_GetRankingListAround_C2L_2();
        c2l.factor = factor;
        c2l.period = period;
        c2l.past = past;
        // up and down are 0 when the caller omits them, and those zeros are sent as given.
        c2l.up = up;
        c2l.down = down;
        
        return c2l;
    }
    
    public static XDR.IMessage MakeMessage_RankingListFriends(int factor, sbyte period, bool past, int offset, int count)
    {
        var c2l = new XXP_CASINO_GetRankingListFriends_C2L_2();
        c2l.factor = factor;
        c2l.period = period;
        c2l.past = past;
        c2l.offset = offset;
        c2l.count = count;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_ChampionList(short eventType = 1)
    {
        var c2l = new XXP_CASINO_ChampionList_C2L_1();
        // eventType is 1 when omitted; the event notice builder below uses the same default.
        c2l.eventType = eventType;
        
        return c2l;
    }

    public static XDR.IMessage MakeMessage_EventNotice(short eventType = 1)
    {
        var c2l = new XXP_CASINO_EventNotice_C2L_1();
        c2l.eventType = eventType;
        
        return c2l;
    }
    
    public static XDR.IMessage MakeMessage_GachaRanking(int gachaType = 2)
    {
        var c2l = new XXP_CASINO_GachaRanking_C2L_1();
        // gachaType is 2 when omitted.
        c2l.gachaType = gachaType;
        
        return c2l;
    }
    
    public static XDR.IMessage MakeMessage_RunGachaWheel()
    {
        // No fields are set; the request has only its default values.
        var c2l = new XXP_CASINO_RunGachaWheel_C2L_1();
        
        return c2l;
    }
}
