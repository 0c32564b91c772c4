/*
 * Sets up the fortune game menu when it starts. It keeps the fortune background music playing,
 * fills each game's label with a reward range taken from its reward table, then flushes pending
 * network messages. Each button plays a press sound and loads its scene. Home and back return to
 * the lobby with casino music.
 */
using UnityEngine;
using UnityEngine.UI;

public class FortuneGameMenu : SceneRootBase
{
	public  Text SlotMoney;
	public Text WheelMoney;
	public Text ScratchMoney;
	void Start()
	{
		// Comparing clip names keeps the track from restarting when it is already playing.
		if (Speaker.currentMusicClip.clip.name != Speaker.instance.GetClip(SoundTag.fortune_main_bgm).name) 
		{
			Speaker.instance.PlayMusic(SoundTag.fortune_main_bgm);
		}
		if (GlobalData.FortuneSlotData != null)
		{
			// The last entry is shown as the minimum and the first as the maximum, so tables are
			// expected in descending order. An empty table gives index -1 and throws.
			var minMoney = GlobalData.FortuneSlotData.rewardTable[GlobalData.FortuneSlotData.rewardTable.Count - 1];
			var maxMoney = GlobalData.FortuneSlotData.rewardTable[0];
			SlotMoney.text = Utility.MoneyToString(minMoney) 
				+ " ~ <color=#fe4e50><size=32>" + Utility.MoneyToString(maxMoney)+"</size></color>";
		}
		if (GlobalData.FortuneWheelData != null)
		{
			var minMoneyWheel = GlobalData.FortuneWheelData.rewardTable[GlobalData.FortuneWheelData.rewardTable.Count - 1];
			var maxMoneyWheel = GlobalData.FortuneWheelData.rewardTable[0];
			WheelMoney.text = Utility.MoneyToString(minMoneyWheel) 
				+ " ~ <color=#fed420><size=32>" + Utility.MoneyToString(maxMoneyWheel)+"</size></color>";
		}
		if (GlobalData.FortuneScratchData != null)
		{
			var minMoneyWheel = GlobalData.FortuneScratchData.rewardTable[GlobalData.FortuneScratchData.rewardTable.Count - 1];
			var maxMoneyWheel = GlobalData.FortuneScratchData.rewardTable[0];
			ScratchMoney.text = Utility.MoneyToString(minMoneyWheel) 
				+ " ~ <color=#fed420><size=32>" + Utility.MoneyToString(maxMoneyWheel)+"</size></color>";
		}
		NetController.Instance.FlushPendingMessage();
	}
	public void OnClickHome()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		Speaker.instance.PlayMusic(SoundTag.G_CASINO_BGM);
		SystemScript.LoadLevel(SceneType.Lobby);
	}
	public void OnClickSlot()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		// Only the slot game sends an account request before its scene loads.
		NetController.Instance.Send(new XXP_CASINO_GetAccount_C2L_1());	
		SystemScript.LoadLevel(SceneType.FortuneSlot);
	}
	public void OnClickWheel()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

		SystemScript.LoadLevel(SceneType.FortuneWheel);
	}
	public void OnClickScratch()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		SystemScript.LoadLevel(SceneType.FortuneScratch);
	}
	public void OnBack()
	{
		// Back does exactly what home does.
		OnClickHome();
	}
}
