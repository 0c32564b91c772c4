/*
 * Builds fixed lobby messages for tests without a server: an account, a time bonus that can be
 * collected now, and a champion list. The list's dates are offsets from the current UTC time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

public static class TestData_Lobby
{
    public static IMessage MakeData_Account()
    {
        var msg = new XXP_CASINO_GetAccount_L2C_1();
        msg.chip = 59679901900;
        msg.carat = 59679901900;
        // Bet point written as a product: 2000 * 10 = 20000.
        msg.betPoint = 2000 * 10;

        return msg;
    }

    public static IMessage MakeData_TimeBonusState3()
    {
        var msg = new XXP_CASINO_TimeBonusState_L2C_3();
        msg.available = true;
        msg.lastCollectTime = Utility.ConvertToUnixTimestamp(System.DateTime.UtcNow);
        // Available with zero seconds left, so the bonus reads as collectable at once.
        msg.leftSeconds = 0;

        return msg;
    }

    /// <summary>
    /// The list holds four champions, all built with index 3 and so sharing one user number and
    /// nickname; the last three carry submit time 123.
    /// </summary>
    public static XXP_CASINO_ChampionList_L2C_1 MakeData_ChampionList(int championCount = 0)
    {
        XXP_CASINO_ChampionList_L2C_1 msg = new XXP_CASINO_ChampionList_L2C_1();
        msg.champions = new List<XXP_CASINO_Champion_1>();
        msg.champions.Add(_MakeData_Champion(3));
        msg.champions.Add(_MakeData_Champion(3, 123));
        msg.champions.Add(_MakeData_Champion(3, 123));
        msg.champions.Add(_MakeData_Champion(3, 123));
        msg.eventType = 0;
        // The current event ends 10 seconds from now; the next starts at 20 and ends at 30
        // seconds.
        msg.currentEndDate = Utility.ConvertToUnixTimestamp(System.DateTime.UtcNow) + 10L;
        msg.nextStartDate = Utility.ConvertToUnixTimestamp(System.DateTime.UtcNow) + 20L;
        msg.nextEndDate = Utility.ConvertToUnixTimestamp(System.DateTime.UtcNow) + 30L;
        msg.rewards_1st = new List<string>();
        msg.rewards_1st.Add("iPhone 6 128GB");
        msg.rewards_1st.Add("iPad Air 2 128GB");
        return msg;
    }

    static XXP_CASINO_Champion_1 _MakeData_Champion(int index = 0, long submitYmdt = 0)
    {
        XXP_CASINO_Champion_1 msg = new XXP_CASINO_Champion_1();
        
        // Index 3 gives user number 103 and the nickname Champion_3. The entry spans one hour from
        // now.
        msg.userNo = 100 + index;
        msg.nickName = "Champion_" + index;
        msg.startYmdt = Utility.ConvertToUnixTimestamp(System.DateTime.UtcNow);
        msg.endYmdt = Utility.ConvertToUnixTimestamp(System.DateTime.UtcNow) + (60 * 60);
        msg.submitYmdt = submitYmdt;
        msg.photoURL = "http://photos.example/profiles/1000000000000001/slots/1/photo?thumbnail=false";

        return msg;
    }
}
