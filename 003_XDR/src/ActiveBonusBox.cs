/*
 * Adds friend-count, friend-limit and per-friend-reward labels to the bonus box; Init resets the
 * base chip and carat labels and then sets all three new labels to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveBonusBox : BonusBox {
	public Text rewardPerFriendTxt_t;
	public Text friendMaxTxt_t;
	public Text friendCountTxt_t;

	public override void Init()
	{
		base.Init();
		
		SetFriendCount(0);
		SetFriendMax(0);
		SetRewardPerFriend(0);
	}
	
	public void SetFriendCount(uint friendCount)
	{
		friendCountTxt_t.text = string.Format("{0:#,0}",friendCount);
	}

	public void SetFriendMax(uint friendMax)
	{
		friendMaxTxt_t.text = string.Format("({0} {1})", LanguagePack.GetMultiLingualText("POP_DAILY_FRIEND_MAX"), friendMax);
	}
	
	public void SetRewardPerFriend(long chip)
	{
		// Chips are stored in hundredths, so 250000 shows as "x 2,500"; integer division drops any
		// remainder.
		rewardPerFriendTxt_t.text = string.Format("x {0:#,0}",(chip/100));
	}	
}
