using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lobby banner roll: the banners running now, in their order, shown one at a time in turn; a
/// click runs the shown banner's action.
/// </summary>
public class LobbyBanner : MonoBehaviour
{
	public Text titleText;
	public float rollInterval = 5f;

	private readonly List<XXP_CASINO_Banner_1> _banners = new List<XXP_CASINO_Banner_1>();
	private int _current = -1;

	public XXP_CASINO_Banner_1 current { get { return _current >= 0 && _current < _banners.Count ? _banners[_current] : null; } }

	void OnDisable()
	{
		CancelInvoke("Roll");
	}

	/// <summary>
	/// Keeps the banners whose period holds now (dates in unix seconds; 0 is open-ended).
	/// </summary>
	public void InitBanner(List<XXP_CASINO_Banner_1> banners)
	{
		long now = Utility.ConvertToUnixTimestamp(DateTime.UtcNow);
		_banners.Clear();
		if (banners != null)
		{
			foreach (XXP_CASINO_Banner_1 banner in banners)
			{
				if ((banner.startDate == 0 || banner.startDate <= now) && (banner.endDate == 0 || now <= banner.endDate))
					_banners.Add(banner);
			}
		}
		_banners.Sort((a, b) => a.order.CompareTo(b.order));

		CancelInvoke("Roll");
		_current = -1;
		gameObject.SetActive(_banners.Count > 0 && !GlobalData.HideVersion);
		Roll();
		if (_banners.Count > 1 && gameObject.activeInHierarchy)
			InvokeRepeating("Roll", rollInterval, rollInterval);
	}

	void Roll()
	{
		if (_banners.Count == 0)
			return;
		_current = (_current + 1) % _banners.Count;
		if (titleText != null)
			titleText.text = _banners[_current].title;
	}

	public void OnClickBanner()
	{
		XXP_CASINO_Banner_1 banner = current;
		if (banner == null || string.IsNullOrEmpty(banner.actionType))
			return;

		Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
		try
		{
			PopupManager.instance.OpenPopupActionType(banner.actionType, banner.action);
		}
		catch (ArgumentException e)
		{
			DebugLog.Warning("[LobbyBanner] unknown action : " + banner.actionType + ", " + e.Message);
		}
	}
}
