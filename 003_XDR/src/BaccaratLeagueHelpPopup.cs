/*
 * Fills the league rules panel from server league info, with the highest level first. It also
 * slides the panel between a collapsed and an expanded position using DOTween, swapping the more
 * and close buttons.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class BaccaratLeagueHelpPopup : PopupBase
{
	[SerializeField]
	private List<BaccaratLeagueSystemInfoItem> _systemInfoItemList = new List<BaccaratLeagueSystemInfoItem>();

	[SerializeField]
	private Transform _systemInfoPanel;

	[SerializeField]
	private GameObject _helpMoreBtn;

	[SerializeField]
	private GameObject _helpCloseBtn;

	private float _y;

	/// <summary>
	/// Any leagues beyond the number of item slots are skipped with a warning. The caller's list is
	/// sorted in place.
	/// </summary>
	public void SetSystemInfoItem(List<_BACCARAT_LEAGUE_INFO> leagueInfos)
	{
		_systemInfoItemList.ForEach(delegate(BaccaratLeagueSystemInfoItem item)
		{
			item.Reset();
		});
		leagueInfos.Sort((_BACCARAT_LEAGUE_INFO info1, _BACCARAT_LEAGUE_INFO info2) => info2.level.CompareTo(info1.level));
		int index = 0;
		leagueInfos.ForEach(delegate(_BACCARAT_LEAGUE_INFO info)
		{
			if (index < _systemInfoItemList.Count)
			{
				_systemInfoItemList[index++].GetComponent<BaccaratLeagueSystemInfoItem>().SetInfo(info.level, info.upgradeRange, info.keepUpRange, info.downgradeRange);
			}
			else
			{
				DebugLog.Warning("BaccaratLeagueHelpPopup.SetSystemInfoItem, index >= _systemInfoItemList.Count");
			}
		});
		// Each unused slot moves the collapsed position down by 58: five slots with three leagues
		// gives 150 − 116 = 34.
		_y = 150 - 58 * (_systemInfoItemList.Count - leagueInfos.Count);
		// The panel is moved only while the more button is visible, which means it is collapsed.
		if (_helpMoreBtn.activeSelf)
		{
			Vector3 localPosition = _systemInfoPanel.localPosition;
			localPosition.y = _y;
			_systemInfoPanel.localPosition = localPosition;
		}
	}

	public void OnClickHelpMore()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		// The more button is hidden before the 0.5 s slide to −205, and the close button appears
		// only when the slide completes.
		_helpMoreBtn.SetActive(false);
		DOTween.To(delegate(float f)
		{
			_systemInfoPanel.localPosition = new Vector3(0f, f, 0f);
		}, _y, -205f, 0.5f).OnComplete(delegate
		{
			_helpCloseBtn.SetActive(true);
		});
	}

	public void OnClickHelpClose()
	{
		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		// This does the reverse: the panel slides back to the collapsed _y, then the more button
		// returns.
		_helpCloseBtn.SetActive(false);
		DOTween.To(delegate(float f)
		{
			_systemInfoPanel.localPosition = new Vector3(0f, f, 0f);
		}, -205f, _y, 0.5f).OnComplete(delegate
		{
			_helpMoreBtn.SetActive(true);
		});
	}
}
