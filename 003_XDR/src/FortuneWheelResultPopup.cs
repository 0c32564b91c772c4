/*
 * Collects the results of a run of fortune wheel spins and then shows them in one popup. SetResult
 * is called once per spin to add to the chip and carat totals and track the biggest win;
 * ShowResultPopup then writes the totals, activates the popup and fills the reusable scroll list
 * from the stored results. Closing or disabling the popup clears the totals and the list, and
 * closing also resets the biggest-win values.
 */
using UnityEngine;
using System.Collections.Generic;

public class FortuneWheelResultPopup : MonoBehaviour
{
	public FortuneWheelResultPopup()
	{

	}

	#region Variables
	// Value
	private long totalWinChip = 0;
	private long totalWinCarat = 0;
	private long _biggistWinChip = 0;
	public long biggistWinChip { get { return _biggistWinChip; } private set { _biggistWinChip = value; } }

	/// <summary>
	/// Starts at 2, and SetResult keeps the lowest winEffectType seen.
	/// </summary>
	private int _biggistWinType = 2;
	public int biggistWinType { get { return _biggistWinType; } private set { _biggistWinType = value; } }
	public UnityEngine.UI.Text totalWinChipText;
	public UnityEngine.UI.Text totalWinCaratText;
	public GameObject bonus;
	public GameObject fbShareButton;

	public ReuseScrollRect resultList;

	private BoxCollider _boxCollider;

	private List<XXP_CASINO_RunGachaWheel_L2C_1> _itemDataList = new List<XXP_CASINO_RunGachaWheel_L2C_1>();

	#endregion


	#region MonoBehaviour Methods
	void Awake()
	{
		_boxCollider = GetComponent<BoxCollider>();
		EnableCollider(true);
	}

	void Start()
	{
		// On Android with country index 1, the share button is hidden.
		if( Application.platform == RuntimePlatform.Android &&
		    GlobalData.CountryIndex == 1 )
		{
			fbShareButton.SetActive(false);
		}
	}

	/// <summary>
	/// Disabling the popup also clears the totals and stored results, so they do not carry into the
	/// next run. The biggest-win values are not reset here.
	/// </summary>
	void OnDisable()
	{
		ClearResult();
	}
	#endregion
	
	#region Methods
	private void ClearResult()
	{
		totalWinChip = 0;
		totalWinCarat = 0;
		_itemDataList.Clear();
	}

	public void EnableCollider(bool bEnable)
	{
		if (_boxCollider == null)
			return;

		_boxCollider.enabled = bEnable;
	}

	public void SetResult(XXP_CASINO_RunGachaWheel_L2C_1 result)
	{
		totalWinChip += result.chip;
		totalWinCarat += result.carat;

		// Only a strictly larger chip amount replaces the biggest win, so on a tie the earlier
		// value stays.
		if (result.chip > biggistWinChip)
			biggistWinChip = result.chip;

		if(result.winEffectType < biggistWinType)
			biggistWinType = result.winEffectType;

		_itemDataList.Add(result);
	}

	private void _InitScrollList(int count)
	{
		if (resultList != null)
		{
			resultList.Clear();

			// The list calls this for each row it shows; an exception while filling a row is
			// logged as a warning instead of stopping the list.
			resultList.Init(count, (item, index) => 
			{
				var resultListItem = (FortuneWheel.ResultListItem)item;
				try
				{
					resultListItem.Reset(_itemDataList[index], index+1);
				}
				catch (System.Exception e)
				{
					DebugLog.Warning(e);
				}
			});
		}
	}

	public void ShowResultPopup()
	{
		totalWinChipText.text = Utility.MoneyToString(totalWinChip);

		if (totalWinCarat != 0)
		{
			// Carats are scaled by 100 before formatting, as in the per-row bonus text.
			totalWinCaratText.text = Utility.MoneyToString(totalWinCarat * 100);
			bonus.SetActive(true);
			totalWinCaratText.gameObject.SetActive(true);
		}
		else
		{
			bonus.SetActive(false);
			totalWinCaratText.gameObject.SetActive(false);
		}

		// The popup is activated before the list is filled.
		gameObject.SetActive(true);

		_InitScrollList(_itemDataList.Count);

	}

	public void OnClickShare()
	{

	}

	/// <summary>
	/// Setting the GameObject inactive fires OnDisable, which runs ClearResult a second time.
	/// </summary>
	public void OnClickClose()
	{
		EnableCollider(true);

		ClearResult();

		biggistWinChip = 0;
		biggistWinType = 2;

		gameObject.SetActive(false);

		Speaker.instance.Play(SoundTag.fortune_slot_btn_collect);
		Speaker.instance.Play(SoundTag.fortune_wheel_start);
	}
	#endregion
}
