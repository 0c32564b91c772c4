/*
 * Fills the league record panel from the league reply. The title line is built as localized text
 * and written through the string path. Ten numeric league stats go through RecordBase's long path.
 * The string Set override repeats the base logic line for line.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecordBaccaratLeague : RecordBase
{
    /// <summary>
    /// Last league reply passed to Set.
    /// </summary>
    XXP_BACCARAT_GetRecordOnLeague_L2C_1 msgLeague;

    public override void Init()
    {
        base.Init();
    }

    public override void Set(Dictionary<string, string> strStats)
    {
        for (int i = 0; i < strDataList.Length; i++)
        {
            RecordData dataDefine = strDataList[i];

            if (dataDefine.valueTxt)
            {
                dataDefine.valueTxt.text = string.Empty;
            }

            string get_value;
            // Definitions whose key is absent stay blank because their text was cleared just
            // above.
            if (strStats.TryGetValue(dataDefine.keyType.ToString(), out get_value) == false)
            {
                continue;
            }

            string valueText = string.Empty;

            DebugLog.Print("key : " + dataDefine.keyType.ToString());
            DebugLog.Print("value : " + get_value);

            switch (dataDefine.type)
            {
                case RecordData.Type.CARD:
                    SetCards(get_value.Split(' '));
                    break;

                case RecordData.Type.TEXT:
                    // string.Format ignores the #,0 spec for a string argument, so TEXT values
                    // appear unchanged.
                    valueText = string.Format("{0:#,0}", get_value);
                    break;
            }

            if (dataDefine.valueTxt)
            {
                dataDefine.valueTxt.text = valueText;
            }
        }
    }

    public void Set(XXP_BACCARAT_GetRecordOnLeague_L2C_1 message)
    {
        msgLeague = message;

        Dictionary<string, string> strStats = new Dictionary<string, string>();
        
		// The localized template receives the league title as {0} and the ranking as {1}.
		strStats.Add(RecordData.KeyType.LEAGUE_TITLE.ToString(), string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_POPUP_RECORD_4"), msgLeague.leagueTitle, msgLeague.ranking));

        Set(strStats);

        // Values reach intDataList entries by KeyType name and are shown by each entry's NUMBER,
        // CHIP or RATE type; e.g. winRate 57 with RATE becomes 57%.
        Dictionary<string, long> intStats = new Dictionary<string, long>();

        intStats.Add(RecordData.KeyType.RANKING_POINT.ToString(), msgLeague.rankingPoint);
        intStats.Add(RecordData.KeyType.WIN_RATE.ToString(), msgLeague.winRate);
        intStats.Add(RecordData.KeyType.GAMES_PLAYED.ToString(), msgLeague.hands);
        intStats.Add(RecordData.KeyType.LONGEST_WINNING_STREAK.ToString(), msgLeague.maxStraightWins);
        intStats.Add(RecordData.KeyType.BIGGEST_WIN.ToString(), msgLeague.biggestWinChip);
        intStats.Add(RecordData.KeyType.WIN_RATE_PLAYER_WIN.ToString(), msgLeague.playerWinRate);
        intStats.Add(RecordData.KeyType.WIN_RATE_BANKER_WIN.ToString(), msgLeague.bankerWinRate);
        intStats.Add(RecordData.KeyType.WIN_RATE_TIE.ToString(), msgLeague.tieWinRate);
        intStats.Add(RecordData.KeyType.WIN_RATE_PLAYER_PAIR.ToString(), msgLeague.playerPairWinRate);
        intStats.Add(RecordData.KeyType.WIN_RATE_BANKER_PAIR.ToString(), msgLeague.bankerPairWinRate);

        // Calls RecordBase.Set(Dictionary<string, long>), which this class does not override.
        Set(intStats);
    }
}
