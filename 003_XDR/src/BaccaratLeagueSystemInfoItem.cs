/*
 * Fills one row of the league system table with the league name and the rank ranges for promotion,
 * staying and relegation. Each range arrives as a cumulative upper bound. For example, promotion
 * 10, remain 30 and relegation 50 show "10" with SYSTEM_11, then 11–30 and 31–50 with PAYTABLE_4.
 * Reset puts "-" in every field.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaccaratLeagueSystemInfoItem : MonoBehaviour
{
    //-------------------------------------------------------------------------------------------------------------------------------  
    [SerializeField] private Text _leagueTitleTxt;
    [SerializeField] private Text _promotionRangeTxt;
    [SerializeField] private Text _remainRangeTxt;
    [SerializeField] private Text _relegationRangeTxt;

    public void Reset()
    {
        _leagueTitleTxt.text = "-";
        _promotionRangeTxt.text = "-";
        _remainRangeTxt.text = "-";
        _relegationRangeTxt.text = "-";
    }

	public void SetInfo(uint leagueLevel, uint promotionRange, uint remainRange, uint relegationRange)
    {
        _leagueTitleTxt.text = BaccaratLeagueManager.GetLeagueName(leagueLevel);

        // Zero ranges become "-". Nonzero ones are overwritten by the branches below.
        if( promotionRange == 0)
        {
            _promotionRangeTxt.text = "-";
        }

        if (remainRange == 0)
        {
            _remainRangeTxt.text = "-";
        }

        if (relegationRange == 0)
        {
            _relegationRangeTxt.text = "-";
        }


        // A promotion value of 100 takes a separate text. In that case remain and relegation are
        // not rewritten, and nonzero values keep whatever those fields showed before.
        if (promotionRange == 100)
        {
            _promotionRangeTxt.text = LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_SYSTEM_9");
        }
        else
        {
            if (promotionRange > 0)
            {
                _promotionRangeTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_SYSTEM_11"), promotionRange.ToString());
            }

            if (remainRange > 0)
            {
                // With no promotion band, the remain range is shown with the single-bound template
                // instead of a from–to pair.
                if (promotionRange == 0)
                {
                    _remainRangeTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_SYSTEM_11"), remainRange.ToString());
                }
                else
                {
                    _remainRangeTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_PAYTABLE_4"),
                    (promotionRange + 1).ToString(),
                    remainRange.ToString());
                }
            }

            if (relegationRange > 0)
            {
                // The relegation lower bound is remainRange + 1. When remainRange is 0, the
                // single-bound template is used even if promotion is nonzero, e.g. promotion 10,
                // remain 0, relegation 50 shows just "50".
                if (remainRange == 0)
                {
                    _relegationRangeTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_SYSTEM_11"), relegationRange.ToString());
                }
                else
                {
                    _relegationRangeTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_PAYTABLE_4"),
                                    (remainRange + 1).ToString(),
                                    relegationRange.ToString());
                }
            }
        }
    }
}
