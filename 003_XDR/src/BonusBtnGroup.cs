using System;
using UnityEngine;
using UnityEngine.UI;
using XDR;

/// <summary>
/// Lobby bonus buttons: the time bonus (collectable when its countdown has run out) and the bet
/// bonus (carats for the bet points gathered). Sits on the lobby's root object, so the collect
/// answers that the lobby gets reach it too.
/// </summary>
public class BonusBtnGroup : MonoBehaviour
{
	public Button timeBonusBtn;
	public Text timeBonusText;
	public Button betBonusBtn;
	public Text betBonusText;

	private bool _timeBonusAvailable = false;
	private long _timeBonusEnd = 0;
	private bool _requesting = false;

	void OnEnable()
	{
		InvokeRepeating("UpdateTimeBonus", 0f, 1f);
	}

	void OnDisable()
	{
		CancelInvoke();
	}

	/// <summary>
	/// State from XXP_CASINO_TimeBonusState_L2C_3; leftSeconds counts from when it was received.
	/// </summary>
	public void SetTimeBonus(IMessage message)
	{
		XXP_CASINO_TimeBonusState_L2C_3 state = message as XXP_CASINO_TimeBonusState_L2C_3;
		if (state == null)
			return;

		_requesting = false;
		_timeBonusAvailable = state.available;
		long received = GlobalData.TimeBonusStateCurrentTimestamp != 0 ? GlobalData.TimeBonusStateCurrentTimestamp : Utility.ConvertToUnixTimestamp(DateTime.UtcNow);
		_timeBonusEnd = received + state.leftSeconds;
		UpdateTimeBonus();
	}

	void UpdateTimeBonus()
	{
		long left = _timeBonusEnd - Utility.ConvertToUnixTimestamp(DateTime.UtcNow);
		bool available = _timeBonusAvailable || (GlobalData.TimeBonusState != null && left <= 0);

		if (timeBonusBtn != null)
			timeBonusBtn.interactable = available && !_requesting;
		if (timeBonusText != null)
		{
			if (available)
				timeBonusText.text = string.Empty;
			else
			{
				TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, left));
				timeBonusText.text = ((int)span.TotalHours).ToString("D2") + ":" + span.Minutes.ToString("D2") + ":" + span.Seconds.ToString("D2");
			}
		}
	}

	/// <summary>
	/// Every BET_POINT_TO_CARAT bet points make one carat; the button is on from the first one.
	/// </summary>
	public void SetBetBonus(long betPoint)
	{
		long carats = GlobalData.BET_POINT_TO_CARAT > 0 ? betPoint / GlobalData.BET_POINT_TO_CARAT : 0;
		if (betBonusBtn != null)
			betBonusBtn.interactable = carats > 0;
		if (betBonusText != null)
			betBonusText.text = carats > 0 ? carats.ToString() : string.Format("{0}/{1}", betPoint, GlobalData.BET_POINT_TO_CARAT);
	}

	public void OnClickTimeBonus()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		if (_requesting)
			return;
		_requesting = true;
		UpdateTimeBonus();
		NetController.Instance.Send(LobbyPacket.MakeMessage_CollectTimeBonus());
	}

	public void OnClickBetBonus()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		if (betBonusBtn != null)
			betBonusBtn.interactable = false;
		NetController.Instance.Send(LobbyPacket.MakeMessage_CollectBetBonus());
	}

	/// <summary>
	/// The bonus is taken; it stays off until the server sends the next state.
	/// </summary>
	void XXP_CASINO_CollectTimeBonus_L2C_2(IMessage message)
	{
		XXP_CASINO_CollectTimeBonus_L2C_2 msg = (XXP_CASINO_CollectTimeBonus_L2C_2)message;
		DebugLog.Print("[BonusBtnGroup] time bonus collected : " + msg.chip);
		_timeBonusAvailable = false;
		_timeBonusEnd = Utility.ConvertToUnixTimestamp(DateTime.UtcNow) + GlobalData.TIME_BONUS_INTERVAL;
		_requesting = false;
		UpdateTimeBonus();
	}

	void XXP_CASINO_CollectBetBonus_L2C_1(IMessage message)
	{
		XXP_CASINO_CollectBetBonus_L2C_1 msg = (XXP_CASINO_CollectBetBonus_L2C_1)message;
		DebugLog.Print("[BonusBtnGroup] bet bonus collected : " + msg.carat);
		GlobalData.BetPoint = Math.Max(0, GlobalData.BetPoint - msg.betPointDiff);
		SetBetBonus(GlobalData.BetPoint);
	}
}
