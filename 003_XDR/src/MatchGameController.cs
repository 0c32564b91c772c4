/*
 * Runs a card-matching mini-game on a grid of 24 buttons, built in Awake from prefabs.
 * SetCaratGameInfo fills the pay table and shows the SELECT scene. OnStartBtn sends the run
 * request and makes the cards clickable. RunCaratGame loads the server's list of item types into
 * _anserQueue and marks the first type to occur three times as the winner. Each click flips a card
 * and dequeues the next type. When a type reaches its third card, the remaining queue is shown on
 * the unopened cards, and after two seconds the RESULT scene plays RunResult. A non-NONE _win
 * blocks further clicks until the RESULT scene clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using UnityEngine.UI;

using UnityEngine;
using XDR;

public class MatchGameController : CaratGameController
{
	/// <summary>
	/// The first two values double as indices into _scenes, so _scenes[0] is the selection screen
	/// and _scenes[1] the result screen; NONE only hides both.
	/// </summary>
	private enum MINI_SCENE
	{
		SELECT,
		RESULT,
		NONE
	}
	private const int BTN_ROW = 6;
	private const int BTN_COL = 4;
	private const int REWARD_MAX = 8;
	[SerializeField]
	private float _resultDelay = 0.06f;
	[SerializeField]
	protected GameObject _payTable;
	[SerializeField]
	protected Button _playAgainBtn;
	[SerializeField]
	private GameObject _btnRoot;
	[SerializeField]
	protected MatchItemButton _prefabMatchBtn;
	[SerializeField]
	protected MatchItemButton _prefabMatchBtn_CN;
	[SerializeField]
	protected MatchItem _prefabMatchItem;
	[SerializeField]
	private Text _resultDesc;
	[SerializeField]
	private Text _resultAmount;
	public GameObject topProb;
	public GameObject bottomProb;
	private List<MatchItemButton> _btns = new List<MatchItemButton>();
	private Queue<long> _anserQueue = new Queue<long>();
	[SerializeField]
	protected List<MatchItem> _rewards = new List<MatchItem>();
	[SerializeField]
	protected List<MatchItem> _resultItems = new List<MatchItem>();
	[SerializeField]
	protected List<GameObject> _scenes = new List<GameObject>();
	/// <summary>
	/// Per-type count of opened cards in the current round, indexed by the dequeued type value.
	/// </summary>
	private int[] _matchCntList = new int[8];
	/// <summary>
	/// Type that the server list completes first; it is set in SetSelectTable and becomes _win on
	/// the third match.
	/// </summary>
	private MatchItem.TYPE _winMatchItem = MatchItem.TYPE.NONE;
	private MatchItem.TYPE _win = MatchItem.TYPE.NONE;
	private List<long> _anserDataList = new List<long>();
	private Dictionary<MatchItem.TYPE, long> _rewardTable = new Dictionary<MatchItem.TYPE, long>();
	/// <summary>
	/// True while no winning type has been recorded for the round.
	/// </summary>
	public bool IsOpenState
	{
		get
		{
			return this._win == MatchItem.TYPE.NONE;
		}
	}
	private MatchGameController.MINI_SCENE scene
	{
		set
		{
			foreach (GameObject current in this._scenes)
			{
				current.SetActive(false);
			}
			if (value == MatchGameController.MINI_SCENE.SELECT)
			{
				// SELECT hides every card, dims them to 0.4 opacity, brings back the start button
				// and refreshes it from the current chips.
				this._scenes[(int)value].SetActive(true);
				this.CloseBtns();
				this.SetMatchItemOpacity(0.4f);
				this._startGameBtn.gameObject.SetActive(true);
				this.SetStartBtn(this.chip);
				this.ShowPayTable(false);
				this._commonUI.SetEnableUI();
				return;
			}
			if (value == MatchGameController.MINI_SCENE.RESULT)
			{
				this._scenes[(int)value].SetActive(true);
				foreach (MatchItem current2 in this._resultItems)
				{
					// Result items take _win before it is reset to NONE below, so the reset has to
					// come after this loop.
					current2.SetType(this._win);
					current2.gameObject.SetActive(false);
				}
				this.ShowPayTable(false);
				this._commonUI.SetEnableUI();
				this.SetPlayAgainBtnState(false);
				// Started by name, so it can also be stopped by that name.
				base.StartCoroutine("RunResult");
				this._win = MatchItem.TYPE.NONE;
			}
		}
	}
	private void SetMatchItemOpacity(float opacity)
	{
		foreach (MatchItemButton current in this._btns)
		{
			Color color = current.Color;
			current.Color = new Color(color.r, color.g, color.b, opacity);
			// Icons show only at full opacity, so SELECT's 0.4 hides them and OnStartBtn's 1 shows
			// them.
			current._matchItem.gameObject.SetActive(opacity >= 1f);
		}
	}
	private void Awake()
	{
		this.CreateResultMatchItems();
		this.CreateBtns();
		this.ClearMatchCnt();
		foreach (MatchItemButton current in this._btns)
		{
			// Cards stay unclickable until OnStartBtn.
			current._button.interactable = false;
		}
	}
	private void CreateResultMatchItems()
	{
		for (int i = 0; i < 3; i++)
		{
			MatchItem matchItem = UnityEngine.Object.Instantiate<MatchItem>(this._prefabMatchItem);
			matchItem.transform.SetParent(this._scenes[1].transform);
			// Places the three result items at x = -150, 0 and 150.
			matchItem.transform.localPosition = new Vector3((float)(-150 + i * 150), 122f, -1f);
			matchItem.name = "result_" + i.ToString();
			matchItem.SetEntireSize(130f, 130f, 138f, 138f);
			this._resultItems.Add(matchItem);
		}
	}
	private void CreateBtns()
	{
		// Builds 4 rows of 6 in row-major order. x runs -350 to 350 in steps of 140, and y runs
		// 220 down to -170 in steps of 130. Each card gets its own MatchItem child as the face.
		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < 6; j++)
			{
				MatchItemButton matchItemButton = UnityEngine.Object.Instantiate<MatchItemButton>(this._prefabMatchBtn);
				matchItemButton.transform.SetParent(this._btnRoot.transform);
				matchItemButton.transform.localPosition = new Vector3((float)(-350 + j * 140), (float)(220 - i * 130), -10f);
				matchItemButton.SetMatchGameController(this);
				MatchItem matchItem = UnityEngine.Object.Instantiate<MatchItem>(this._prefabMatchItem);
				matchItem.transform.SetParent(matchItemButton.transform);
				matchItem.transform.localPosition = new Vector3(0f, 0f, 4f);
				matchItemButton._matchItem = matchItem;
				this._btns.Add(matchItemButton);
			}
		}
	}
	private void CloseBtns()
	{
		foreach (MatchItemButton current in this._btns)
		{
			if (current.IsOpened())
			{
				// Opened cards lose their type index and effects, and get their cover image back.
				current.index = -1;
				current._matchItem.StopBorderEffect();
				current._matchItem.StopIconEffect();
				current._image.enabled = true;
			}
		}
	}
	public override void Init()
	{
		base.Init();
		this.scene = MatchGameController.MINI_SCENE.SELECT;
		this.SetPlayAgainBtnState(false);
		this._commonUI.SetPayTableBtnDelegator(new Action(this.OnPayTableBtn));
	}
	private void SetPlayAgainBtnState(bool enable)
	{
		this._playAgainBtn.interactable = ((!enable) ? false : true);
		// A disabled button is drawn at 0.2 alpha.
		this._playAgainBtn.image.color = ((!enable) ? new Color(1f, 1f, 1f, 0.2f) : Color.white);
	}
	private void ClearMatchCnt()
	{
		for (int i = 0; i < this._matchCntList.Length; i++)
		{
			this._matchCntList[i] = 0;
		}
	}
	private int GetUnopendBtnCnt()
	{
		int num = 0;
		foreach (MatchItemButton current in this._btns)
		{
			if (!current.IsOpened())
			{
				num++;
			}
		}
		return num;
	}
	public void ChangeBtnState(MatchItemButton obj)
	{
		// Clicks are ignored until the server list arrives and once it is used up. Clicks are also
		// ignored after a win, since _win stays set until the RESULT scene.
		if (this._anserQueue.Count == 0)
		{
			return;
		}
		if (this._win != MatchItem.TYPE.NONE)
		{
			return;
		}
		Speaker.instance.Play(SoundTag.fx_caratgame_match_cardflip);
		MatchItemButton selected = obj;
		selected._matchItem.gameObject.SetActive(false);
		selected.transform.localRotation = Quaternion.Euler(Vector3.zero);
		// The face is hidden while the card turns two full turns, since FastBeyond360 keeps -720
		// as a full spin, over 0.1 seconds. The card is revealed only when the tween completes.
		selected.transform.DORotate(new Vector3(-720f, 0f, 0f), 0.1f, RotateMode.FastBeyond360).SetEase(Ease.InOutCirc).OnComplete(delegate
		{
			this.OpenMatchedItem(selected);
		});
	}
	private void HighlightSelectedBtns(int index, int cnt)
	{
		for (int i = 0; i < this._btns.Count; i++)
		{
			// Only opened cards already showing this type get the effect, with a strength equal to
			// the match count.
			if (this._btns[i].index == index && this._btns[i].IsOpened())
			{
				this._btns[i]._matchItem.SetType((MatchItem.TYPE)index);
				this._btns[i]._matchItem.PlaySelectedEffect(cnt);
			}
		}
		if (cnt == 2)
		{
			Speaker.instance.Play(SoundTag.fx_caratgame_match_double);
		}
		else if (cnt == 3)
		{
			Speaker.instance.Play(SoundTag.fx_caratgame_match_triple);
		}
	}
	private void OpenMatchedItem(MatchItemButton m)
	{
		m._image.enabled = false;
		m._matchItem.gameObject.SetActive(true);
		if (this._anserQueue.Count > 0)
		{
			// The next server value becomes this card's type, whichever card was clicked.
			int num = (int)this._anserQueue.Dequeue();
			this._matchCntList[num]++;
			m.index = num;
			DebugLog.Print("OpenMatchedItem, index = " + m.index);
			switch (this._matchCntList[num])
			{
			case 1:
				m._matchItem.PlayBoarderEffect(MatchItem.BORDER_TYPE.UNSELECT);
				m._matchItem.SetType((MatchItem.TYPE)num, true);
				return;
			case 2:
				this.HighlightSelectedBtns(num, this._matchCntList[num]);
				return;
			// The third card of a type always belongs to _winMatchItem. SetSelectTable picks the
			// first type to reach three in this same order. For [2, 5, 2, 7, 2] the fifth click
			// reaches three for type 2, and _winMatchItem is 2.
			case 3:
			{
				this.HighlightSelectedBtns((int)this._winMatchItem, this._matchCntList[(int)this._winMatchItem]);
				m._matchItem.SetType(this._winMatchItem);
				this._win = this._winMatchItem;
				if (this._rewardTable.Count > 0)
				{
					long num2 = this._rewardTable[this._win];
					// A mismatch with the server's win amount is only logged, together with the
					// whole answer list, and play continues.
					if (num2 != this._winChip)
					{
						string text = string.Concat(new object[]
						{
							"[MatchGame] Be incorrect reward.. [",
							this._win.ToString(),
							"], [",
							this._winMatchItem.ToString(),
							"], _winChip:",
							this._winChip,
							", rewardChip:",
							num2,
							", List:"
						});
						for (int i = 0; i < this._anserDataList.Count; i++)
						{
							text = text + this._anserDataList[i].ToString() + " ";
						}
						DebugLog.Error(text);
					}
				}
				this.OpenAllClosedItem();
				return;
			}
			default:
				return;
			}
		}
	}
	private void OpenAllClosedItem()
	{
		foreach (MatchItemButton current in this._btns)
		{
			// Unopened cards take the remaining queued values in button-list order, so the queue
			// needs at least one value per unopened card.
			if (!current.IsOpened())
			{
				current._image.enabled = false;
				current._matchItem.SetType((MatchItem.TYPE)((int)this._anserQueue.Dequeue()));
			}
			// Every card not of the winning type is dimmed to 0.3 and made unclickable.
			if (current.index != (int)this._win)
			{
				current._matchItem.StopBorderEffect();
				current._matchItem.StopIconEffect();
				current._matchItem.SetAlpha(0.3f);
				current._button.interactable = false;
			}
		}
		this._commonUI.SetDisableUI();
		// Clears pending invokes before scheduling ShowResult two seconds later.
		if (base.IsInvoking())
		{
			base.CancelInvoke();
		}
		this.Invoke(new Extensions.Method(this.ShowResult), 2f);
	}
	private void ShowResult()
	{
		this.scene = MatchGameController.MINI_SCENE.RESULT;
	}
	public void OnStartBtn()
	{
		this._startGameBtn.gameObject.SetActive(false);
		this.SetMatchItemOpacity(1f);
		this.PlayStartSound();
		XXP_CASINO_RunCaratGame_C2L_1 xXP_CASINO_RunCaratGame_C2L_ = new XXP_CASINO_RunCaratGame_C2L_1();
		xXP_CASINO_RunCaratGame_C2L_.gameNo = this._gameType;
		// The request goes out before the cards become clickable. Clicks before the reply do
		// nothing, because the queue is still empty.
		NetController.Instance.Send(xXP_CASINO_RunCaratGame_C2L_);
		foreach (MatchItemButton current in this._btns)
		{
			current._matchItem.gameObject.SetActive(false);
			current._button.interactable = true;
		}
	}
	public void OnPlayAgainBtn()
	{
		this.PlayStartSound();
		this.scene = MatchGameController.MINI_SCENE.SELECT;
		// Shows the selection scene and then starts a new round at once.
		this.OnStartBtn();
	}
	private void SetRewardTable(List<long> chipTable)
	{
		DebugLog.Print("SetRewardTable");
		this._rewardTable.Clear();
		this._payTable.gameObject.SetActive(true);
		// Covers the eight item types. An entry is set only where both the reward items and the
		// server table have that index, and each is recorded in _rewardTable for the win check.
		for (int i = 0; i < 8; i++)
		{
			if (this._rewards.Count > i && chipTable.Count > i)
			{
				DebugLog.Print(string.Concat(new object[]
				{
					"Type:",
					(MatchItem.TYPE)i,
					", Chip:",
					chipTable[i]
				}));
				this._rewards[i].SetType((MatchItem.TYPE)i);
				this._rewards[i].SetAmount(chipTable[i]);
				this._rewardTable.Add((MatchItem.TYPE)i, chipTable[i]);
			}
		}
		this._payTable.gameObject.SetActive(false);
	}
	public override void RunCaratGame(XXP_CASINO_RunCaratGame_L2C_1 msg)
	{
		base.RunCaratGame(msg);
		ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_WIN_CARATGAME_MATCH", ToastAnalyticsController.MoneyType.CHIP, Convert.ToDouble(msg.chip / 100L));
		// Spend is traced as _credit / 100 chips, and the shown chip total drops by the same
		// amount below.
		ToastAnalyticsController.TraceMoneyConsumption("CHIPUSE_PLAY_CARATGAME_MATCH", ToastAnalyticsController.MoneyType.CHIP, Convert.ToDouble(this._credit / 100L));
		this._resultAmount.text = (msg.chip / 100L).ToString("N0") + " " + LanguagePack.GetMultiLingualText("CARAT_MATCH_RESULT_CHIP");
		DebugLog.Print("RunCaratGame, winchip : " + msg.chip);
		this.SetSelectTable(msg.param);
		this._commonUI.SetDisableUI();
		this.ClearMatchCnt();
		long chip = this._commonUI.GetChip();
		this._commonUI.SetChips(chip - this._credit / 100L);
	}
	private void SetSelectTable(List<long> list)
	{
		this._anserQueue.Clear();
		this._anserDataList.Clear();
		this._winMatchItem = MatchItem.TYPE.NONE;
		// Counts each type as it is queued. The first type to reach three is fixed as the winner,
		// and later triples are ignored.
		Dictionary<MatchItem.TYPE, int> dictionary = new Dictionary<MatchItem.TYPE, int>();
		foreach (long current in list)
		{
			DebugLog.Print("SetSelectTable, value : " + current);
			this._anserQueue.Enqueue(current);
			this._anserDataList.Add(current);
			if (dictionary.ContainsKey((MatchItem.TYPE)((int)current)))
			{
				dictionary[(MatchItem.TYPE)((int)current)]++;
			}
			else
			{
				dictionary.Add((MatchItem.TYPE)((int)current), 1);
			}
			if (this._winMatchItem == MatchItem.TYPE.NONE && dictionary[(MatchItem.TYPE)((int)current)] == 3)
			{
				this._winMatchItem = (MatchItem.TYPE)((int)current);
			}
		}
	}
	public override void SetCaratGameInfo(XXP_CASINO_GetCaratGame_L2C_1 msg)
	{
		base.SetCaratGameInfo(msg);
		this.SetGameCredit(msg.credit);
		this.SetRewardTable(msg.chipTable);
		this.scene = MatchGameController.MINI_SCENE.SELECT;
	}
	protected override void SetGameCredit(long c)
	{
		this._credit = c;
		this._creditLabel.text = Utility.MoneyToString(c, new M2S_OPT[0]);
	}
	/// <summary>
	/// Shows the three result items one after another, _resultDelay seconds apart. The description
	/// then fades in over about 0.5 seconds, and the amount fades in while shrinking from 1.96 to 1
	/// over about 0.1 seconds. After that come the big-win popup and the chip count-up.
	/// </summary>
	private IEnumerator RunResult()
	{
		this._resultAmount.gameObject.SetActive(false);
		this._resultDesc.gameObject.SetActive(false);
		foreach (MatchItem r in this._resultItems)
		{
			r.gameObject.SetActive(true);
			r.PlaySelectedEffect(3);
			Speaker.instance.Play(SoundTag.fx_caratgame_match_result_2);
			yield return new WaitForSeconds(this._resultDelay);
		}
		float t = 0f;
		Color c1 = this._resultAmount.color;
		Color c2 = this._resultDesc.color;
		this._resultDesc.gameObject.SetActive(true);
		while (t < 1f)
		{
			t += Time.smoothDeltaTime / 0.5f;
			this._resultDesc.color = new Color(c2.r, c2.g, c2.b, Mathf.Lerp(0f, 1f, t));
			yield return null;
		}
		Speaker.instance.Play(SoundTag.fx_caratgame_match_result_1);
		this._resultAmount.gameObject.SetActive(true);
		t = 0f;
		float scale = 0f;
		while (t < 1f)
		{
			t += Time.smoothDeltaTime / 0.1f;
			scale = Mathf.Lerp(1.96f, 1f, t);
			this._resultAmount.color = new Color(c1.r, c1.g, c1.b, Mathf.Lerp(0f, 1f, t));
			this._resultAmount.transform.localScale = new Vector3(scale, scale, 1f);
			yield return null;
		}
		if (this._winChip == this._biggestWinChip)
		{
			DebugLog.Print("Match : BigWin Popup");
			CaratGameShareRewardPopup caratGameShareRewardPopup = (CaratGameShareRewardPopup)PopupManager.instance.OpenPopup(PopupType.CaratGameShareRewardPopup);
			if (caratGameShareRewardPopup)
			{
				caratGameShareRewardPopup.SetRewardText(this._biggestWinChip, 1);
			}
		}
		this._commonUI.CountChips(this.chip / 100L, delegate
		{
			// Play Again is enabled only after the chip count-up ends, according to
			// HasEnoughCredit for the current chips.
			this.SetPlayAgainBtnState(base.HasEnoughCredit(this.chip));
		});
		this._commonUI.SetCarat(this.carat);
		yield break;
	}
	private void ShowPayTable(bool show)
	{
		this._payTable.SetActive(show);
		// Both probability objects are hidden whether or not the pay table is shown.
		if (this.topProb != null)
		{
			this.topProb.SetActive(false);
		}
		if (this.bottomProb != null)
		{
			this.bottomProb.SetActive(false);
		}
	}
	private void OnPayTableBtn()
	{
		this.ShowPayTable(true);
	}
	public void OnClosePayTableBtn()
	{
		this.ShowPayTable(false);
		// Closing the pay table also reactivates the shared UI.
		this._commonUI.gameObject.SetActive(true);
	}
}
