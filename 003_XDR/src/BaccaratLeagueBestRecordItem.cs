/*
 * Fills one row of the baccarat league best-record list with the league name, participation count
 * and best result; Reset puts a dash in all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaccaratLeagueBestRecordItem : MonoBehaviour
{
    [SerializeField]
    private Text _leagueTitleTxt;

    [SerializeField]
    private Text _participationCountTxt;

    [SerializeField]
    private Text _bestRecordTxt;


    public void Reset()
    {
        _leagueTitleTxt.text = "-";
        _participationCountTxt.text = "-";
        _bestRecordTxt.text = "-";
    }

    public void SetRecord(uint leagueLevel, uint participationCount, uint bestRecordRanking, double bestRecordPercent)
    {
        _leagueTitleTxt.text = BaccaratLeagueManager.GetLeagueName(leagueLevel);
        _participationCountTxt.text = participationCount.ToString();

        // Ranking 0 shows a dash. Ranks 1 to 3 use keys BACCARAT_LEAGUE_HISTORY_12 to _14, built
        // by appending the rank plus one to the _1 prefix. Ranks 4 to 100 use HISTORY_15 with the
        // rank. Above 100, the percent is shown with one decimal, so 12.34 becomes 12.3.
        if (bestRecordRanking.Equals(0))
        {
            _bestRecordTxt.text = "-";
        }
        else
        {
            if (bestRecordRanking <= 100)
            {
                if (bestRecordRanking < 4)
                {
                    _bestRecordTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_1" + (bestRecordRanking + 1).ToString()), bestRecordRanking.ToString());
                }
                else
                {
                    _bestRecordTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_HISTORY_15"), bestRecordRanking.ToString());
                }
            }
            else
            {
                _bestRecordTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_MYLEAGUE_15"), bestRecordPercent.ToString("F1"));
            }
        }
    }
}
