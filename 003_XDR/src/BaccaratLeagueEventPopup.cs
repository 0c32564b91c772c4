/*
 * Event popup that shows the winner rewards, but only when the base cool time check passes;
 * ticking the check box registers that cool time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BaccaratLeagueEventPopup : PopupBase
{
	[SerializeField] private Toggle _checkBox;
	[SerializeField] private Text _winnerRewardChipTxt;
	[SerializeField] private Text _winnerRewardCaratTxt;
	[SerializeField] private GameObject _winnerRewardCarat;

	void Start()
	{
		_checkBox.onValueChanged.AddListener(OnCheckShow);
	}

	public override void Show()
	{
		if (false == CheckCoolTime(string.Empty))
		{
			base.Show();
		}
	}

	public void SetReward(long chip, long carat)
	{
		_winnerRewardChipTxt.text = Utility.MoneyToString(chip);

		// A zero carat reward hides the carat row; otherwise 12345 shows with group separators, as
		// 12,345.
		if (carat != 0)
		{
			_winnerRewardCarat.SetActive(true);
			_winnerRewardCaratTxt.text = carat.ToString("N0");
		}
		else
		{
			_winnerRewardCarat.SetActive(false);
		}
	}

	public void OnCheckShow(bool isOn)
	{
		// Unticking does nothing.
		if (isOn)
		{
			RegisterCoolTime();
		}
	}

}
