using UnityEngine;

/// <summary>
/// Daily bonus popup (PopupType.DailyBonusPopup), opened from the popup list with the server's
/// XXP_CASINO_DailyBonus_L2C_1: the day boxes with each day's reward, the active-player box with
/// the friends' bonus, and the wheel; collecting adds the totals to the shown balance.
/// </summary>
public class DailyBonusPopup : BonusPopupBase
{
	public BonusBox[] dayBoxes;
	public ActiveBonusBox activeBox;

	private bool _available = true;

	public override void Init(params object[] args)
	{
		if (args.Length > 0)
		{
			bonusType = BonusType.DAILY;
			SetInfo(args[0] as XDR.IMessage);
		}
	}

	/// <summary>
	/// The popup list queues it only while the bonus can be collected.
	/// </summary>
	public override bool IsAvailable()
	{
		return _available;
	}

	public override void Show()
	{
		base.Show();
		GlobalData.bProcessNext = false;
	}

	public override void OnClose()
	{
		base.OnClose();
		GlobalData.bProcessNext = true;
	}

	public override void SetInfo(XDR.IMessage message)
	{
		base.SetInfo(message);

		XXP_CASINO_DailyBonus_L2C_1 msg = (XXP_CASINO_DailyBonus_L2C_1)message;
		_available = msg.available;

		for (int i = 0; i < dayBoxes.Length; i++)
		{
			dayBoxes[i].Init();
			if (i < msg.daysRewardList.Count)
			{
				dayBoxes[i].SetChip(msg.daysRewardList[i].chip);
				dayBoxes[i].SetCarat(msg.daysRewardList[i].carat);
			}
		}

		if (activeBox != null)
		{
			activeBox.Init();
			activeBox.SetChip(msg.rewardPerFriend.chip * msg.friendCount);
			activeBox.SetCarat(msg.rewardPerFriend.carat * msg.friendCount);
			activeBox.SetFriendCount(msg.friendCount);
			activeBox.SetFriendMax(msg.friendCountMax);
			activeBox.SetRewardPerFriend(msg.rewardPerFriend.chip);
		}

		totalChip = msg.chip;
		totalCarat = msg.carat;
	}
}
