/*
 * Runs a two-ring prize wheel scene. It builds the ring slots from GlobalData.FortuneWheelData,
 * sends a spin request to the server, and animates the result that comes back in the RunGachaWheel
 * handler. The server picks the slots: the client turns the inner ring to the chosen slot and
 * then, unless rewardindex is 0, turns the outer ring the other way. FortuneWheelEffect is told
 * the current State through SetEffectState and plays the lights, pin and win animations. Coins and
 * each ring's resting slot are kept in GlobalData rather than here, and after each win effect the
 * scene either re-arms the button or, in auto mode, sends the next spin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using HSPClient;
using structure;
using XDR;

namespace FortuneWheel
{
	public class FortuneWheel : SceneRootBase
	{
		public SpriteNumberPad jackpotNumber;

		public Transform innerWheel;
		public Transform outerWheel;

		public InnerWheelListItem innerWheelPrefab;
		public OuterWheelListItem outerWheelPrefab;

		public Ease easingType = Ease.OutBounce;
		/// <summary>
		/// Extra rotation added to every spin before the slot offset; 1800 degrees is five full
		/// turns.
		/// </summary>
		public float spinAngle = 1800;
		public float duration = 4;
		public float autoDuration = 2;
		/// <summary>
		/// Tween length actually used for both rings, picked on pointer-up: autoDuration in auto
		/// mode, otherwise duration.
		/// </summary>
		private float _duration;

		private List<InnerWheelListItem> _innerWheelList = new List<InnerWheelListItem>();
		private List<OuterWheelListItem> _outerWheelList = new List<OuterWheelListItem>();

		public Color[] strokeColors;
		public Color[] colors;

		public Button spinBtn;
		public SpinButtonController spinBtnController;
		public GameObject buyCoinButton;

		public List<CoinProductListItem> coinProductList;

		/// <summary>
		/// True while auto mode chains spins; cleared when a round ends without auto or when the
		/// player presses again.
		/// </summary>
		private bool _isAuto;
		/// <summary>
		/// Set by the one-second Invoke started on pointer-down, so it marks a long press when
		/// pointer-up arrives.
		/// </summary>
		private bool _checkAuto;

		public FortuneWheelPayTablePopup payTablePopup;
		public FortuneWheelRankingPopup rankingPopup;
		public FortuneWheelResultPopup resultPopup;
		public Text myChipTxt;

		/// <summary>
		/// Last server spin result; the tween callbacks, dimming, the win effect and the
		/// _startOuterIndex setter all read it after the message handler returns.
		/// </summary>
		private XXP_CASINO_RunGachaWheel_L2C_1 _resultData;

		public FortuneWheelEffect effect;

		public bool testMode;


		int coinCount
		{
			get { return GlobalData.FortuneWheelCoin; }
			set { GlobalData.FortuneWheelCoin = value; }
		}
		/// <summary>
		/// Slot index the inner ring currently rests on; _ResetWheel and the next spin's offset are
		/// both measured from it.
		/// </summary>
		int _startInnerIndex
		{
			get { return GlobalData.FortuneWheelStartInnerIndex; }
			set { GlobalData.FortuneWheelStartInnerIndex = value; }
		}
		int _startOuterIndex
		{
			get { return GlobalData.FortuneWheelStartOuterIndex; }
			// Writes are dropped when rewardindex is 0, because that round never turns the outer
			// ring, so its stored resting slot must stay unchanged; _resultData must be set before
			// any write.
			set
			{
				if (_resultData.rewardindex == 0)
				{
					return;
				}

				GlobalData.FortuneWheelStartOuterIndex = value;
			}
		}

		/// <summary>
		/// Each name becomes a "_On" + name message, handled by FortuneWheelEffect and by the empty
		/// handlers below.
		/// </summary>
		public enum State : int
		{
			Ready,
			SpinReady,
			Spin,
			SpinEnd,
		}

		// Use this for initialization
		void Start()
		{
			// Only switches music when a different clip is playing, so the wheel music keeps
			// playing across reloads of this scene.
			if(Speaker.currentMusicClip.clip.name != Speaker.instance.GetClip(SoundTag.fortune_main_bgm).name)
			{
				Speaker.instance.PlayMusic(SoundTag.fortune_main_bgm);
			}

			if (NetController.Instance != null && NetController.IsConnected == true)
			{
				NetController.Instance.FlushPendingMessage();
			}

			// Without wheel data nothing is built and the scene stays idle.
			if (GlobalData.FortuneWheelData == null)
			{
				return;
			}

			UpdateProductInfos();
			Init();
		}

		void OnDestroy()
		{
			StopAllCoroutines();
			CancelInvoke();
		}

		void OnDisable()
		{
			Speaker.instance.EffStop();
		}

		public void Init()
		{
			_UpdateChips();

			spinBtnController.SetButtonState(false);
			_CreateWheel();
			_ResetWheel();

			_SetButtons();

			if (coinCount > 0)
			{
				spinBtnController.SetButtonState(SpinButtonController.State.NormalSpinReady);
				Speaker.instance.Play(SoundTag.fortune_wheel_start);
			}
			else
			{
				spinBtnController.SetButtonState(SpinButtonController.State.Press);
			}

			// Jackpot display shows rewardTable entry 0 divided by 100.
			jackpotNumber.SetNumber(GlobalData.FortuneWheelData.rewardTable[0] / 100);

			_isAuto = false;
			_checkAuto = false;
		}

		void _CreateWheel()
		{
			// Guard lets Init run again without duplicating slots.
			if (_innerWheelList.Count > 0)
			{
				return;
			}
			// One inner and one outer item per innerWheel entry, so outerWheel must have at least
			// as many entries for _ResetWheel.
			float tableCount = GlobalData.FortuneWheelData.innerWheel.Count;

			for (int i = 0; i < tableCount; i++)
			{
				GameObject obj = Instantiate(innerWheelPrefab.gameObject) as GameObject;
				obj.transform.SetParent(innerWheel);
				obj.transform.localPosition = Vector3.zero;
				InnerWheelListItem iwItem = obj.GetComponent<InnerWheelListItem>();
				_innerWheelList.Add(iwItem);


				obj = Instantiate(outerWheelPrefab.gameObject) as GameObject;
				obj.transform.SetParent(outerWheel);
				obj.transform.localPosition = Vector3.zero;
				OuterWheelListItem owItem = obj.GetComponent<OuterWheelListItem>();
				_outerWheelList.Add(owItem);
			}


			// 0보다 14에 겹쳐보임 line 끄기
			Transform line = _innerWheelList[_innerWheelList.Count - 1].transform.Find("Line-L");
			line.gameObject.SetActive(false);
		}

		void _ResetWheel()
		{
			float tableCount = GlobalData.FortuneWheelData.innerWheel.Count;
			// Degrees per slot; 16 entries give 22.5.
			float angle = 360 / tableCount;

			for (int i = 0; i < tableCount; i++)
			{
				// Slot i sits at angle*(i - start), putting the resting slot at 0 degrees; with 16
				// slots and start 3, slot 3 is at 0 and slot 5 at 45.
				_innerWheelList[i].transform.localRotation = Quaternion.Euler(0, 0, angle * i - angle * _startInnerIndex);
				
				
				int listColorIndex;

				// The first colors.Length slots take their own color; later ones cycle through
				// indices 1..Length-1, skipping 0. With 4 colors, slots 4, 5, 6 get 2, 3, 1, so
				// color 0 appears only on slot 0.
				if (i < colors.Length)
				{
					listColorIndex = i % colors.Length;
				}
				else
				{
					listColorIndex = i % (colors.Length - 1) + 1;
				}

				int tableIndex = GlobalData.FortuneWheelData.innerWheel[i];
				_innerWheelList[i].SetColor(colors[listColorIndex], strokeColors[listColorIndex]);
				// innerWheel[i] is an index into rewardTable; the flag is true only for slot 0.
				_innerWheelList[i].SetValue(GlobalData.FortuneWheelData.rewardTable[tableIndex], (i == 0));
				_innerWheelList[i].SetDimmed(false);


				// outerWheel[i] is an index into bonusTable, whose entries supply the type and
				// value shown.
				int owTableIndex = GlobalData.FortuneWheelData.outerWheel[i];
				_outerWheelList[i].transform.localRotation = Quaternion.Euler(0, 0, angle * i - angle * _startOuterIndex);
				_outerWheelList[i].SetColor(colors[listColorIndex], strokeColors[listColorIndex]);
				_outerWheelList[i].SetValue(GlobalData.FortuneWheelData.bonusTable[owTableIndex].type, GlobalData.FortuneWheelData.bonusTable[owTableIndex].value);
				_outerWheelList[i].SetDimmed(false);

			}
		}

		void _SetButtons()
		{
			// Coin count alone decides between showing the buy button and enabling spin.
			buyCoinButton.SetActive(coinCount <= 0);
			spinBtn.interactable = coinCount > 0;

			spinBtnController.SetCredit(coinCount);

			spinBtnController.SetAuto(_isAuto);

			if (coinCount > 0)
			{
				effect.SetEffectState(State.SpinReady);
			}
			else
			{
				effect.SetEffectState(State.Ready);
			}
		}

		void _UpdateChips()
		{
			myChipTxt.text = Utility.MoneyToString(GlobalData.Chips);
		}


		void _SetState(State state)
		{
			// SendMessage dispatches by method name to every component on this GameObject.
			SendMessage("_On" + state.ToString());
		}

		void _OnReady()
		{

		}

		void _OnSpinReady()
		{

		}

		void _OnSpin()
		{
		
		}

		public void OnClickSpin()
		{
			DebugLog.Warning("OnClickSpin");
			// Stays disabled until the win effect completes; this also blocks OnClickClose
			// mid-round.
			spinBtn.interactable = false;


			effect.SetEffectState(State.Spin);

			// When not connected nothing is sent and the button stays disabled.
			if (NetController.Instance != null && NetController.IsConnected == true)
			{
				NetController.Instance.Send(LobbyPacket.MakeMessage_RunGachaWheel());
			}
		}

		bool _CheckSpinButtonClickable()
		{
			// While a round is running, presses are accepted only in auto mode with coins left, so
			// the player can still switch auto off mid-spin.
			if (!spinBtn.interactable)
			{
				if (_isAuto)
				{
					// 당첨 연출중에 코인이 다 떨어짐
					if (coinCount <= 0)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		public void OnPointDownSpin()
		{
			if (!_CheckSpinButtonClickable())
			{
				return;
			}


			spinBtnController.SetButtonState(true);
			spinBtnController.SetButtonState(SpinButtonController.State.Press);

			_checkAuto = false;

			DebugLog.Warning("OnPointDownSpin");
			// Starts the long-press timer; pointer-up after one second turns auto mode on.
			Invoke("_CheckAuto", 1);
		}

		public void OnPointUpSpin()
		{
			if (!_CheckSpinButtonClickable())
			{
				return;
			}


			// Pressing while in auto always turns it off; a long press while not in auto turns it
			// on.
			if (_isAuto)
			{
				_isAuto = false;
			}
			else if (_checkAuto)
			{
				_isAuto = true;
				Speaker.instance.Play(SoundTag.fortune_wheel_auto_btn);
			}

			// Only takes effect on the next result, since the running tweens already have their
			// length.
			_duration = _isAuto ? autoDuration : duration;
			DebugLog.Warning(spinBtn.interactable + " OnPointUpSpin _isAuto " + _isAuto);


			spinBtnController.SetButtonState(false);
			spinBtnController.SetButtonState(_isAuto ? SpinButtonController.State.NormalAuto : SpinButtonController.State.NormalSpinReady);
			spinBtnController.SetAuto(_isAuto);

		}

		void _CheckAuto()
		{
			_checkAuto = true;
		}

		public void OnClickRanking()
		{
			if (NetController.Instance != null && NetController.IsConnected == true)
			{
				NetController.Instance.Send(LobbyPacket.MakeMessage_GachaRanking((int)GachaType.GachWheel));
			}

		}

		public void OnClickPayTable()
		{
			payTablePopup.gameObject.SetActive(true);
		}

		public void OnClickClose()
		{
			// Both hidden or disabled means a round is in progress, so leaving is refused.
			if(!spinBtn.interactable && !buyCoinButton.activeSelf)
			{
				return;
			}
			Speaker.instance.EffStop();
			SystemScript.LoadLevel(SceneType.FortuneGameLobby, string.Empty);
			
		}

		public void OnClickBG()
		{
			// Stopping by name works because the coroutine was started by name; the rest of the
			// win presentation is skipped.
			StopCoroutine("_PlayWinEffect");
			_OnCompleteWinEffect();

			Speaker.instance.EffStop();
		}

		public void OnBack()
		{
			OnClickClose();
		}

		public void XXP_CASINO_RunGachaWheel_L2C_1(IMessage message)
		{
			Utility.MakeClassLog(message, 0);
			_resultData = (XXP_CASINO_RunGachaWheel_L2C_1)message;

			// A result of 0 is success; any other value goes to the error branch.
			if (_resultData.result == 0)
			{
				resultPopup.SetResult(_resultData);

				coinCount = (int)_resultData.remainCoin;
				spinBtnController.SetCredit(coinCount, true);
			
				// Offsets from the current resting slots, e.g. resting at 3 with result 7 gives 4
				// slots, so the target is current z + 1800 - 90.
				int innerIndex = _resultData.innerindex - _startInnerIndex;
				int outer = _resultData.outerindex - _startOuterIndex;

				// Both rotations are read now, before any tween runs, so the outer target is based
				// on where it rested.
				Vector3 innerAngle = innerWheel.transform.rotation.eulerAngles;
				Vector3 outerAngle = outerWheel.transform.rotation.eulerAngles;

				effect.PlayPin(_isAuto);

				// FastBeyond360 keeps the full extra turns instead of taking the shortest path;
				// 22.5 degrees per slot is the step _ResetWheel computes for 16 slots.
				var temp = innerWheel.transform.DORotate(new Vector3(0, 0, innerAngle.z + spinAngle - innerIndex * 22.5f), _duration, RotateMode.FastBeyond360)
							.SetEase(easingType)
							.OnComplete(() =>
							{
								effect.SetEffectState(State.SpinEnd);

								// Dims every inner slot except the one hit.
								_SetInnerWheelDimmed(true);

								// 내부 실패
								if (_resultData.rewardindex == 0)
								{
									effect.SetInnerBest();
									StartCoroutine("_PlayWinEffect");
									Speaker.instance.Play(SoundTag.fortune_wheel_outer_stop);
								}
								else
								{
									effect.SetInnerResult();

									effect.PlayPin(_isAuto);

									Speaker.instance.Play(SoundTag.fortune_wheel_inner_stop);

									// Outer ring turns the opposite way (minus spinAngle) by its
									// own slot offset.
									outerWheel.transform.DORotate(new Vector3(0, 0, outerAngle.z - spinAngle - outer * 22.5f), _duration, RotateMode.FastBeyond360)
										.SetEase(easingType)
										.OnComplete(() =>
										{
											effect.SetEffectState(State.SpinEnd);
											_SetOuterWheelDimmed(true);

											if (_resultData.bonusindex == 0)
											{
												// A bonusindex of 0 shows the text of outer slot 0
												// in the best banner.
												effect.SetOuterBest(_outerWheelList[0].valueTxt.text);
											}
											else
											{
												effect.SetOuterResult();
											}

											StartCoroutine("_PlayWinEffect");

											Speaker.instance.Play(SoundTag.fortune_wheel_outer_stop);
										});
								}
							});

				DebugLog.Warning("_resultData.innerindex " + _resultData.innerindex);
				DebugLog.Warning("_resultData.outerindex " + _resultData.outerindex);

				// Stored right away while the tweens are still running; the outer write is ignored
				// when rewardindex is 0.
				_startInnerIndex = _resultData.innerindex;
				_startOuterIndex = _resultData.outerindex;
			}
			else
			{
				// On failure the wheel data is requested again and an error popup is shown.
				NetController.Instance.Send(new XXP_CASINO_GetGachaWheel_C2L_1());
				PopupManager.instance.OpenErrorPopup("Error to spin");
			}
		}

		IEnumerator _PlayWinEffect()
		{
			effect.SetWinTxt(_resultData.chip, _resultData.carat);
			// Waits on the effect's PlayWin coroutine, about 5.5 seconds, before finishing the
			// round.
			yield return effect.StartCoroutine("PlayWin", _resultData.winEffectType);
			_OnCompleteWinEffect();
		}


		void _OnCompleteWinEffect()
		{
			spinBtn.interactable = true;

			_SetButtons();

			_UpdateChips();
			_SetInnerWheelDimmed(false);
			_SetOuterWheelDimmed(false);

			// Auto mode chains the next spin from here; when coins run out, auto is cleared and
			// the result popup opens.
			if(_isAuto && coinCount > 0)
			{
				DebugLog.Warning("isAuto");
				OnClickSpin();
			}
			else
			{
				_isAuto = false;
				spinBtnController.SetButtonState(SpinButtonController.State.NormalSpinReady);

				resultPopup.ShowResultPopup();
			}
		}

		void _SetInnerWheelDimmed(bool active)
		{
			for(int i = 0; i < _innerWheelList.Count; i++)
			{
				_innerWheelList[i].SetDimmed(active);

				// The server index is compared against the list position, so innerindex is a slot
				// position on the ring.
				if(active && _resultData.innerindex == i)
				{
					_innerWheelList[i].SetDimmed(false);
				}
			}
		}

		void _SetOuterWheelDimmed(bool active)
		{
			for (int i = 0; i < _outerWheelList.Count; i++)
			{
				_outerWheelList[i].SetDimmed(active);

				if (active && _resultData.outerindex == i)
				{
					_outerWheelList[i].SetDimmed(false);
				}
			}
		}

		public void XXP_CASINO_GetGachaWheel_L2C_1(IMessage message)
		{

		}

		public void XXP_CASINO_RequestItemDelivery_L2C_3(IMessage message)
		{
			Utility.MakeClassLog(message, 0);
			XXP_CASINO_RequestItemDelivery_L2C_3 itemDelivery = (XXP_CASINO_RequestItemDelivery_L2C_3)message;
            foreach (XXP_CASINO_GachaCoinInfo_1 gachaItem in itemDelivery.gachaCoins)
            {
                // Only wheel coins count; the new total is read from GlobalData by _SetButtons,
                // not taken from this message.
                if (gachaItem.coinType == (int)GachaType.GachWheel)
                {
                    if (gachaItem.count != 0)
                    {
                        // 쓰뜨뭉을 구매했을 때
                        _SetButtons();
                    }
                }
            }
		}

		public void XXP_CASINO_GachaRanking_L2C_1(IMessage message)
		{
			Utility.MakeClassLog(message, 0);
			XXP_CASINO_GachaRanking_L2C_1 rankingData = (XXP_CASINO_GachaRanking_L2C_1)message;

			if (rankingData.gachaType == (int)GachaType.GachWheel)
			{
				rankingPopup.gameObject.SetActive(true);
				rankingPopup.ShowWinnerList(rankingData.rankList);
			}
		}

		public void UpdateProductInfos()
		{			
			int index = 0;
			// Fills list slots in the order of the shop products, so coinProductList needs at
			// least as many entries; prices use "F2", so 5 shows as "5.00".
			ShopControl.FortuneWheelProduct.ForEach(product =>
			{
				coinProductList[index].SetItem(product);
                coinProductList[index].priceTxt.text = product.priceList[0].price.ToString("F2");
				index++;
			});

			if(GlobalData.googleProductInfoList == null)
			{
				return;
			}

			// Store prices, when loaded, override the shop prices set above.
			UpdateProductInfos(GlobalData.googleProductInfoList);
		}

		public void UpdateProductInfos(List<GoogleProductInfo> googleProductInfoList)
		{
			for (int i = 0; i < coinProductList.Count; i++)
			{
				// Matched by product ID; unmatched items keep the "F2" price.
				GoogleProductInfo productInfo = googleProductInfoList.Find(t => t.mProductId == coinProductList[i].productID);
				if (productInfo != null)
				{
					coinProductList[i].SetCurrency(productInfo);
					DebugLog.Print("[FortuneWheel] ProductID : " + coinProductList[i].productID + ", price : " + productInfo.mPrice);
				}
			}
		}

		public override void Ans_JoinLobby(int errorCode)
		{
			base.Ans_JoinLobby(errorCode);

			// A successful rejoin refreshes buttons and chips from GlobalData.
			if(errorCode == 0)
			{
				_SetButtons();
				_UpdateChips();
			}
		}

		public void OnShareFortuneWheelWin()
		{
			string linkName = string.Format(LanguagePack.GetMultiLingualText("GACHA_SLOT_RESULT_POPUP_SHARE1"), Utility.MoneyToString(resultPopup.biggistWinChip), LanguagePack.GetMultiLingualText("GACHA_BROADCAST_WHEEL"));
			string linkDescription = string.Format(LanguagePack.GetMultiLingualText("GACHA_SLOT_RESULT_POPUP_SHARE2"), Utility.MoneyToString(GlobalData.FortuneWheelData.rewardTable[0]));
			DebugLog.Print("[OnShareFortuneWheelWin] LinkName : " + linkName + ", LinkDescription : " + linkDescription + ", picture index : " + resultPopup.biggistWinType);

			string imageURL = string.Empty;

			// China shares through QQ only, with an error popup when it is not installed.
			if (GlobalData.CountryIndex == (int)CountryType.CHINA)
			{
                if (QQ.IsInstall)
                {
                    DebugLog.Print("OnShareFortuneWheelWin : QQ");
                    imageURL = GlobalData.DownloadServerURL + "/common/resources/thumbnail_qqshare/qq_fortuneslot" + resultPopup.biggistWinType + ".png";
                    QQ.Send(linkName, linkDescription, GlobalData.QQiOSShareURL, imageURL);
                }
                else
                {
                    PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("FBPOST_QQALERT"));
                    return;
                }
			}
			else
			{
				// Guest logins cannot share; the system popup is given the result popup as its
				// previous popup, with the result popup's collider disabled.
				if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.GUEST)
				{
					PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("GACHA_SLOT_RESULT_POPUP_SHARE3"));

					if (resultPopup != null)
					{
						resultPopup.EnableCollider(false);
						PopupBase popup = (PopupBase)PopupManager.instance.GetPopup(PopupType.SystemPopup);
						if (popup != null)
						{
							popup.SetPrevPopup(resultPopup.gameObject);
						}
					}
					return;
				}

				// The thumbnail is chosen by the biggest win type from the result popup.
				imageURL = GlobalData.DownloadServerURL + "/common/resources/thumbnail_fbshare/fb_fortuneslot" + resultPopup.biggistWinType + ".png";

				string callbackURL = GlobalData.URL_CANVAS_APP;
				System.Uri myUri = new System.Uri(callbackURL);
                Facebook.Unity.FB.FeedShare(
                                        string.Empty,
                                        myUri,
                                        linkName,
                                        Configuration.PRODUCT_NAME,
                                        linkDescription,
                                        new System.Uri(imageURL),//image
                                        string.Empty,
                                        FortuneWheelShareCallBack);
			}
		}

		public void FortuneWheelShareCallBack(Facebook.Unity.IShareResult result)
		{
			DebugLog.Print("FortuneWheelShareCallBack CallBack : " + result.RawResult + ", Error : " + result.Error);
		}	
	}
}
