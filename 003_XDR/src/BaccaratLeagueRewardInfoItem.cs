/*
 * Fills one row of the league reward table with a ranking label, a chip reward and a carat reward.
 * The label format depends on which overload is called and on the range type.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BaccaratLeagueRewardInfoItem : MonoBehaviour
{
	[SerializeField] private Text _rankingTxt;
	[SerializeField]
	private Text _rewardChipTxt;
	[SerializeField]
	private Text _rewardCaratTxt;
	
	/// <summary>
	/// The overload used for the first percent row after the rank ranges. It puts the start rank
	/// and the percent end into a single format.
	/// </summary>
	public void SetInfo(uint rankStart, uint percentEnd, long chip, long carat)
    {
		_rankingTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_PAYTABLE_6"), rankStart.ToString(), percentEnd.ToString());
        _rewardChipTxt.text = Utility.MoneyToString(chip);
        _rewardCaratTxt.text = carat.ToString("N0");
    }

    public void SetInfo(uint rankRangeStart, uint rankRangeEnd, uint rangeType, long chip, long carat)
    {
        // Range type 0 is a rank range. When the end is 1, only the start is shown; otherwise both
        // bounds are shown. Any other range type uses the percent format with both bounds.
        if(rangeType == 0)
        {
            if(rankRangeEnd == 1)
            {
                _rankingTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_PAYTABLE_5"), rankRangeStart.ToString());
            }
            else
            {
                _rankingTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_PAYTABLE_3"), rankRangeStart.ToString(), rankRangeEnd.ToString());
            }
        }
        else
        {
            _rankingTxt.text = string.Format(LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_ABOUT_PAYTABLE_4"), rankRangeStart.ToString(), rankRangeEnd.ToString());
        }
        _rewardChipTxt.text = Utility.MoneyToString(chip);
        _rewardCaratTxt.text = carat.ToString("N0");
    }
}
