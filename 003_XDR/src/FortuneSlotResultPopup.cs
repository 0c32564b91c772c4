/*
 * Accumulates the outcome of a series of slot spins and shows the totals. Each SetResult adds chip
 * and carat to running totals, tracks the largest chip win and the smallest win effect type, and
 * forwards the result to the list. ShowResultPopup then writes the totals to the texts. Totals and
 * list rows are cleared whenever the object is disabled, and OnClickClose also resets the
 * biggest-win values before hiding, so one popup serves the next series.
 */
using UnityEngine;
using UnityEngine.UI;

public class FortuneSlotResultPopup : MonoBehaviour
{
	public Text totalWinChipText;
	public Text totalWinCaratText;
	public GameObject winCarat;
	public GameObject fbShareButton;
	public FortuneSlotResultList resultList;

	private long totalWinChip;
	private long totalWinCarat;
	
	/// <summary>
	/// Largest single chip win in the current series; starting at 0 lets any positive win replace
	/// it.
	/// </summary>
	private long _biggistWinChip = 0;
	public long biggistWinChip
	{
		get { return _biggistWinChip; }
		private set { _biggistWinChip = value; }
	}
	
	/// <summary>
	/// Lowest winEffectType seen; it starts at 2 and only smaller values replace it.
	/// </summary>
	private int _biggistWinType = 2;
	public int biggistWinType
	{
		get { return _biggistWinType; }
		private set { _biggistWinType = value; }
	}
	
	private BoxCollider _boxCollider;

	private void Awake()
	{
		_boxCollider = GetComponent<BoxCollider>();
		// If there is no BoxCollider, EnableCollider does nothing.
		EnableCollider(true);
	}

	// Use this for initialization
	void Start () 
	{
		if (Application.platform == RuntimePlatform.Android
			&& GlobalData.CountryIndex == 1)
		{
			fbShareButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Any hide, including the one in OnClickClose, discards the totals and the list rows.
	/// </summary>
	void OnDisable()
	{
		ClearResult();
	}
	
	private void ClearResult()
	{
		totalWinChip = 0;
		totalWinCarat = 0;
		resultList.ClearResult();
	}
	
	public void EnableCollider(bool bEnable)
	{
		if (_boxCollider == null)
			return;
		
		_boxCollider.enabled = bEnable;
	}

	public void SetResult(XXP_CASINO_RunGachaScratch_L2C_1 result)
	{
	}
	
	public void SetResult(XXP_CASINO_RunSlotMachine_L2C_1 result)
	{
		totalWinChip += result.chip;
		totalWinCarat += result.carat;
		
		if (result.chip > biggistWinChip)
			biggistWinChip = result.chip;

		if (result.winEffectType < biggistWinType)
			biggistWinType = result.winEffectType;

		resultList.AddResult(result);
	}

	public void ShowResultPopup()
	{
		totalWinChipText.text = Utility.MoneyToString(totalWinChip);
		
		// The carat total is displayed times 100, so 3 carats shows as 300; a zero total hides the
		// carat block.
		if (totalWinCarat != 0)
		{
			totalWinCaratText.text = Utility.MoneyToString(totalWinCarat * 100);
			winCarat.SetActive(true);
		}
		else
			winCarat.SetActive(false);
	}

	public void OnClickShare()
	{
	}
	
	public void OnClickClose()
	{
		EnableCollider(true);
		ClearResult();
		biggistWinChip = 0;
		biggistWinType = 2;
		
		gameObject.SetActive(false);
		Speaker.instance.Play(SoundTag.fortune_slot_btn_collect);
	}
}
