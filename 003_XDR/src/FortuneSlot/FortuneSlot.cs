/*
 * Runs a slot-machine scene. It builds four reels from server symbol lists, scrolls them with
 * DOTween while it waits for the server's spin reply, then stops each reel on the returned
 * positions and plays the sounds and win effects. After that it either spins again in auto mode or
 * shows a result popup. The sequence is StartSpin, then the XXP_CASINO_RunSlotMachine_L2C_1 reply,
 * PlayEndSpinReel, OnEndSpinReel, PlayResultEffect and finally OnEndGame, with _isSpinning
 * guarding it throughout. The coin balance and reel stop positions live in GlobalData, so they
 * survive a scene reload. The class also fills the coin shop entries, starts purchases through
 * HSPPayment and shares wins to QQ or Facebook.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using com.adjust.sdk;

using Facebook.Unity;

using DG.Tweening;
using XDR;

namespace FortuneSlot
{
    /// <summary>
    /// Serializable so each entry's Text and GameObject references can be assigned in the Unity
    /// inspector. The price and coinCount setters write straight to their Text, so those references
    /// must be set before either property is assigned.
    /// </summary>
    [System.Serializable]
    public class CoinProduct
    {
        /// <summary>
        /// Filled from the server product list in UpdateProductInfos. It is matched against store
        /// product IDs to show store prices and is passed to HSPPayment.Purchase.
        /// </summary>
        public string productID;
        public Text priceText;
        public Text coinCountText;
        /// <summary>
        /// Shown only when the product's discountRate is above zero; discountRateText then holds
        /// the percentage.
        /// </summary>
        public GameObject discountRate;
        public Text discountRateText;
        /// <summary>
        /// Shown only when the product's chip count exceeds its chipBase; it holds the count of
        /// extra coins.
        /// </summary>
        public Text freeSpinText;

        float _price;
        public float price
        {
            get { return _price; }
            set { _price = value; priceText.text = _price.ToString(); }
        }
        int _coinCount;
        public int coinCount
        {
            get { return _coinCount; }
            set { _coinCount = value; coinCountText.text = _coinCount.ToString(); }
        }
    }

    /// <summary>
    /// Implements HSPPayment.HSPPurchaseCB so that OnClickBuyCoin can pass itself as the purchase
    /// callback, and OnPurchase receives the result. Methods named after L2C message types take an
    /// IMessage and cast it to that type.
    /// </summary>
    public class FortuneSlot : SceneRootBase, HSPPayment.HSPPurchaseCB
    {
        [Header("[Reel]")]
        public List<SlotReelData> reelList;
        /// <summary>
        /// Height of one symbol in local units. StartSpin, SpinReel and TerminateAllReels use it to
        /// turn symbol counts into Y offsets.
        /// </summary>
        public int itemHeight = 96;
        /// <summary>
        /// Symbols scrolled per second. SpinReel starts a stopping reel movingIndexPerSecond * time
        /// symbols before its target: at 25 per second, a 2 second stop starts 50 symbols early and
        /// slides 50 * 96 = 4800 units.
        /// </summary>
        public int movingIndexPerSecond = 25;
        /// <summary>
        /// Added to each of the first three reels' stop times in PlayEndSpinReel. With interval 1
        /// and this value 1, the reels stop after 2, 3 and 4 seconds.
        /// </summary>
        public int firstReelExtraTime = 1;
        /// <summary>
        /// Extra seconds added to the third reel when PlayEndSpinReel's match check passes, so 4
        /// becomes 6 with the defaults.
        /// </summary>
        public int thirdReelEffectTime = 2;
        public int interval = 1;
        /// <summary>
        /// Easing for the stopping tweens only; the open-ended spin in StartSpin always uses
        /// Linear.
        /// </summary>
        public Ease reelStopEasing = Ease.Linear;
        private bool _isInit;
        private bool _isSpinning;
        private bool _isInsertCoinEffectOn;
        /// <summary>
        /// The fourth reel. StartSpin does not spin it, and PlayEndSpinReel spins it only when
        /// winEffectType is nonzero.
        /// </summary>
        private const int _bonusReelIndex = 3;
        private bool _isAuto;
        /// <summary>
        /// Backed by GlobalData so the balance persists across scene loads. Every spin reply
        /// overwrites it with remainCredit.
        /// </summary>
        private int coinCount { get { return GlobalData.FortuneSlotCoin; } set { GlobalData.FortuneSlotCoin = value; } }
        /// <summary>
        /// The setter also relabels the auto button, so auto must always be cleared through this
        /// property and not through _isAuto.
        /// </summary>
        private bool isAuto
        {
            get { return _isAuto; }
            set { autoButtonText.text = value ? LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON4") : LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON2"); _isAuto = value; }
        }

        [Header("[UI]")]
        public Text autoButtonText;
        public Text myChipText;
        public GameObject spinButton;
        public GameObject buyCoinButton;
        public List<CoinProduct> coinProductList;
        /// <summary>
        /// Filled in the same order as coinProductList, so _purchasedIndex picks the same product
        /// from both lists in OnPurchase.
        /// </summary>
        private List<XXP_CASINO_Product_1> _productDataList = new List<XXP_CASINO_Product_1>();
        /// <summary>
        /// Set in OnClickBuyCoin before the purchase starts and read back in OnPurchase.
        /// </summary>
        private int _purchasedIndex;
        public Text coinCountText;
        public SpriteNumberPad jackpotNumber;
        public FortuneSlotResultPopup resultPopup;
        public FortuneSlotPayTable payTablePopup;
        public FortuneSlotWinnerListPopup winnerListPopup;

        [Header("[Effect]")]
        public Animator resultTextAnimator;
        public Animator resultEffectAnimator;
        public Text resultWinChipText;
        public Text resultWinCaratText;
        public GameObject resultWinCarat;

        public Animator machineAnimator;
        public GameObject readySign;
        public GameObject insertCoinEffect;

        /// <summary>
        /// Latest spin reply. StartSpin resets it to null, and it is read by PlayEndSpinReel,
        /// OnEndSpinReel and PlayResultEffect.
        /// </summary>
        private XXP_CASINO_RunSlotMachine_L2C_1 resultData;

        void Start()
        {
            // Restarts the background music only when a different clip is playing, so returning to
            // this scene does not restart the track.
            if (Speaker.currentMusicClip.clip.name != Speaker.instance.GetClip(SoundTag.fortune_main_bgm).name) Speaker.instance.PlayMusic(SoundTag.fortune_main_bgm);
  
            if (NetController.Instance != null && NetController.IsConnected) NetController.Instance.FlushPendingMessage();

            // Products are filled first, then the reels; SetButtons(false) updates the coin label
            // without the insert-coin effect.
            UpdateProductInfos();
            InitSlot();
            SetButtons(false);
            UpdateChips();
        }

        void OnDestroy()
        {
            // Stops the end-spin and result coroutines so they do not touch objects of a destroyed
            // scene.
            StopAllCoroutines();
        }

        void OnDisable()
        {

        }

        /// <summary>
        /// The four server lists are added in the order reel1, reel2, reel3, bonusreel and must
        /// line up with reelList entries 0 to 3. Each symbol becomes a SlotItemData that keeps its
        /// list position.
        /// </summary>
        void InitSlot()
        {
            ClearSlot();

            // Returns with _isInit still false, so StartSpin does nothing and
            // XXP_CASINO_GetSlotMachine_L2C_2 will call InitSlot again.
            if (GlobalData.FortuneSlotData == null)
            {
                DebugLog.Warning("GlobalData.FortuneSlotData is null");
                return;
            }
            List<List<int>> reelData = new List<List<int>>();
            reelData.Add(GlobalData.FortuneSlotData.reel1);
            reelData.Add(GlobalData.FortuneSlotData.reel2);
            reelData.Add(GlobalData.FortuneSlotData.reel3);
            reelData.Add(GlobalData.FortuneSlotData.bonusreel);
            for (int i = 0; i < reelData.Count; i++)
            {
                for (int j = 0; j < reelData[i].Count; j++)
                {
                    SlotItemData itemData = new SlotItemData();
                    itemData.symbolIndex = reelData[i][j];
                    itemData.listIndex = j;
                    reelList[i].dataList.Add(itemData);
                }
                reelList[i].reelScroll.SetSlotData(reelList[i].dataList);

                // If no full set of saved positions exists, each reel starts on the first
                // occurrence of value 6 (value 0 on the bonus reel) and that index is saved.
                // FindIndex gives -1 when the value is absent, and that -1 is used and stored as
                // it is.
                if (GlobalData.FortuneSlotReelIndex.Count != reelData.Count)
                {
                    int index = 0;
                    if (i < _bonusReelIndex)
                        index = reelData[i].FindIndex(t => t == 6);
                    else
                        index = reelData[i].FindIndex(t => t == 0);

                    reelList[i].reelScroll.MoveReelToSelectIndex(index);
                    GlobalData.FortuneSlotReelIndex.Add(index);
                }
                else
                {
                    reelList[i].reelScroll.MoveReelToSelectIndex(GlobalData.FortuneSlotReelIndex[i]);
                }
            }

            payTablePopup.SetPayTable(GlobalData.FortuneSlotData.rewardTable);
            payTablePopup.SetBonusTable(GlobalData.FortuneSlotData.bonusTable);
            // Shows the first reward table entry divided by 100. The share text in
            // OnShareFortuneSlotWin uses the undivided value.
            jackpotNumber.SetNumber(GlobalData.FortuneSlotData.rewardTable[0] / 100);

            // Set only after every reel is built; StartSpin and XXP_CASINO_GetSlotMachine_L2C_2
            // check this flag.
            _isInit = true;
        }

        /// <summary>
        /// Also resets the auto and spin flags and hides the ready sign and coin effect. Dropping
        /// the tween references makes TerminateAllReels skip these reels.
        /// </summary>
        void ClearSlot()
        {
            foreach (SlotReelData data in reelList)
            {
                data.reelScroll.Clear();
                data.dataList.Clear();
                data.tween = null;
            }

            _isInit = false;
            isAuto = false;
            _isSpinning = false;
            readySign.SetActive(false);
            insertCoinEffect.SetActive(false);
        }

        void UpdateChips()
        {
            myChipText.text = Utility.MoneyToString(GlobalData.Chips);
        }

        /// <summary>
        /// Does nothing while spinning so the spin-stage UI is not swapped mid-spin. At zero coins
        /// it shows the buy button; otherwise it shows the spin button. When effect is true, the
        /// coin label update is delayed to PlayInsertCoinEffect.
        /// </summary>
        void SetButtons(bool effect = false)
        {
            if (_isSpinning) return;

            if (coinCount == 0)
            {
                readySign.SetActive(false);
                machineAnimator.gameObject.SetActive(false);
                buyCoinButton.SetActive(true);
                spinButton.SetActive(false);
            }
            else
            {
                readySign.SetActive(true);
                machineAnimator.gameObject.SetActive(true);
                machineAnimator.Play("Machine_Deco_Ready");
                buyCoinButton.SetActive(false);
                spinButton.SetActive(true);
                if (effect) StartCoroutine("PlayInsertCoinEffect");
                else coinCountText.text = LanguagePack.GetMultiLingualText("GACHA_COMMON_COIN") + " : " + coinCount;
            }
        }

        /// <summary>
        /// While this runs, _isInsertCoinEffectOn blocks OnClickSpin and OnClickAuto for about 1.1
        /// seconds (0.5 + 0.6).
        /// </summary>
        private IEnumerator PlayInsertCoinEffect()
        {
            _isInsertCoinEffectOn = true;
            yield return new WaitForSeconds(0.5f);
            insertCoinEffect.gameObject.SetActive(true);

            coinCountText.text = LanguagePack.GetMultiLingualText("GACHA_COMMON_COIN") + " : " + coinCount;
            Speaker.instance.Play(SoundTag.fortune_slot_coin);

            yield return new WaitForSeconds(0.6f);
            insertCoinEffect.gameObject.SetActive(false);
            _isInsertCoinEffectOn = false;
            yield return null;
        }

        void StartSpin()
        {
            if (!_isInit || _isSpinning) return;
             
            // The request is sent first; the reply arrives later in
            // XXP_CASINO_RunSlotMachine_L2C_1, which replaces these tweens.
            NetController.Instance.Send(new XXP_CASINO_RunSlotMachine_C2L_1 { });
            _isSpinning = true;
            resultData = null;

            HideSymbolEffect();

            machineAnimator.Play("Machine_Deco_Spin");
            Speaker.instance.PlayLoop(SoundTag.fortune_slot_act);

            // Distance for a 10 second spin at movingIndexPerSecond: 25 * 96 * 10 = 24000 units,
            // which is 250 symbols.
            int loopCount = movingIndexPerSecond * itemHeight * 10;
            // Count - 1 leaves out the last (bonus) reel.
            for (int i = 0; i < reelList.Count - 1; i++)
            {
                reelList[i].tween = reelList[i].reelScroll.content.DOLocalMoveY(reelList[i].reelScroll.content.localPosition.y - loopCount, 10f, true).SetEase(Ease.Linear);
                // Acts as a timeout. The reply path kills these tweens with Kill(false), which
                // does not fire OnComplete, so this runs only if no reply stopped the reel within
                // 10 seconds. It is attached to each of the three tweens. The error popup's close
                // action is OnClickClose.
                reelList[i].tween.OnComplete(() =>
                {
                    Speaker.instance.EffStop();
                    PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("ERROR_NORMAL_NOTICE"), 0, OnClickClose);
                    DebugLog.Error("[FortuneSlot] Failed to spin. coin count : " + coinCount);

                    isAuto = false;
                    _isSpinning = false;
                });
            }
        }

        /// <summary>
        /// Jumps the reel to a start index movingIndexPerSecond * time symbols before the server's
        /// stop index, then scrolls forward that many symbols over time seconds. Example: target
        /// 10, speed 25, time 2 gives start index 10 - 50 = -40, which GetFixedDataListIndex
        /// adjusts, then a 4800 unit move in 2 seconds.
        /// </summary>
        void SpinReel(int reelIndex, int time)
        {
            int rInd = reelList[reelIndex].reelScroll.GetFixedDataListIndex(resultData.param[reelIndex] - (movingIndexPerSecond * time));
            // Kill(false) stops the open-ended spin without completing it, so the timeout callback
            // from StartSpin never fires.
            reelList[reelIndex].tween.Kill(false);
            reelList[reelIndex].reelScroll.MoveReelToSelectIndex(rInd);
            // Adds the offset from the centered position so the tween ends exactly on a symbol.
            float diff = reelList[reelIndex].reelScroll.GetDiffToCenter();

            reelList[reelIndex].tween = reelList[reelIndex].reelScroll.content.DOLocalMoveY(reelList[reelIndex].reelScroll.content.localPosition.y - (movingIndexPerSecond * time * itemHeight) + diff, time, true);
            reelList[reelIndex].tween.SetEase(reelStopEasing);
        }

        /// <summary>
        /// Used when the server rejects a spin. Each running reel snaps forward one item, plus its
        /// center offset, within 0.1 seconds. Clearing _isSpinning afterwards lets the following
        /// SetButtons call run.
        /// </summary>
        void TerminateAllReels()
        {
            foreach (SlotReelData data in reelList)
            {
                if (data.tween == null) continue;

                data.tween.Kill(false);
                float diff = data.reelScroll.GetDiffToCenter();
                data.tween = data.reelScroll.content.DOLocalMoveY(data.reelScroll.content.localPosition.y - itemHeight + diff, 0.1f, true);
                data.tween.SetEase(Ease.Linear);
            }
            _isSpinning = false;
            isAuto = false;
        }

        private IEnumerator PlayEndSpinReel()
        {
            bool thirdReelEffect = false;
            // Delays the third reel when the first two values are both below 12 and either match,
            // or one is 7 while the other is not 6. Example: 7 and 3 passes, but 6 and 7 does not.
            if (resultData.images[0] < 12 && resultData.images[1] < 12)
            {
                if ((resultData.images[0] == 7 && resultData.images[1] != 6)
                || (resultData.images[1] == 7 && resultData.images[0] != 6)
                || (resultData.images[0] == resultData.images[1]))
                {
                    thirdReelEffect = true;
                }
            }

            // All three reels start together with staggered durations, so they stop in order; the
            // waits below then track each stop.
            SpinReel(0, interval + firstReelExtraTime);
            SpinReel(1, (interval * 2) + firstReelExtraTime);
            SpinReel(2, (interval * 3) + firstReelExtraTime + (thirdReelEffect ? thirdReelEffectTime : 0));

            yield return reelList[0].tween.WaitForCompletion();
            Speaker.instance.Play(SoundTag.fortune_slot_stop);
            if (resultData.images[0] == 6 || resultData.images[0] == 7) Speaker.instance.Play(SoundTag.fortune_slot_stop_symbol_1);

            yield return reelList[1].tween.WaitForCompletion();
            Speaker.instance.Play(SoundTag.fortune_slot_stop);
            if ((resultData.images[0] == 6 && resultData.images[1] == 6) || (resultData.images[0] == 7 && resultData.images[1] == 7)) Speaker.instance.Play(SoundTag.fortune_slot_stop_symbol_2);

            yield return reelList[2].tween.WaitForCompletion();
            Speaker.instance.Play(SoundTag.fortune_slot_stop);
            if ((resultData.images[0] == 6 && resultData.images[1] == 6 && resultData.images[2] == 6) || (resultData.images[0] == 7 && resultData.images[1] == 7 && resultData.images[2] == 7)) Speaker.instance.Play(SoundTag.fortune_slot_stop_symbol_3);

            // A winImage below 12 lights the effects at index winImage - 6 on each of the first
            // three reels; for example, 8 lights index 2. A reel showing 7 uses symbolEffect[1]
            // instead.
            if (resultData.winImage < 12)
            {
                Speaker.instance.Play(SoundTag.fortune_slot_symbol);
                for (int i = 0; i < 3; ++i)
                {
                    reelList[i].borderEffect[resultData.winImage - 6].gameObject.SetActive(true);
                    if (resultData.images[i] == 7)
                    {
                        reelList[i].symbolEffect[1].gameObject.SetActive(true);
                    }
                    else
                    {
                        reelList[i].symbolEffect[resultData.winImage - 6].gameObject.SetActive(true);
                    }
                }
            }

            // Only a nonzero winEffectType spins the bonus reel. Its effects are indexed directly
            // by images[3].
            if (resultData.winEffectType != 0)
            {
                SpinReel(_bonusReelIndex, interval);

                yield return reelList[_bonusReelIndex].tween.WaitForCompletion();
                Speaker.instance.Play(SoundTag.fortune_slot_stop);
                reelList[_bonusReelIndex].borderEffect[resultData.images[3]].gameObject.SetActive(true);
                reelList[_bonusReelIndex].symbolEffect[resultData.images[3]].gameObject.SetActive(true);
            }

            Speaker.instance.StopLoop(SoundTag.fortune_slot_act);

            // Short pause after the last stop before the result effects start.
            yield return new WaitForSeconds(0.5f);
            OnEndSpinReel();
        }

        void OnEndSpinReel()
        {
            HideSymbolEffect();
            // Started by name so that OnClickBG can stop it by name.
            StartCoroutine("PlayResultEffect");

            resultWinChipText.text = Utility.MoneyToString(resultData.chip);
            // With a carat prize, the chip text moves left and is right-aligned to make room for
            // the carat text, shown as carat * 100. For example, carat 5 shows MoneyToString(500).
            if (resultData.carat != 0)
            {
                resultWinChipText.alignment = TextAnchor.MiddleRight;
                resultWinChipText.transform.localPosition = new Vector3(-120, 0, 0);
                resultWinCaratText.text = Utility.MoneyToString(resultData.carat * 100);
                resultWinCaratText.gameObject.SetActive(true);
                resultWinCarat.SetActive(true);
            }
            else
            {
                resultWinChipText.alignment = TextAnchor.MiddleCenter;
                resultWinChipText.transform.localPosition = new Vector3(0, 0, 0);
                resultWinCaratText.gameObject.SetActive(false);
                resultWinCarat.SetActive(false);
            }
        }

        /// <summary>
        /// Values 0, 1 and 2 pick the jackpot, mega and big animations. Any other value plays none,
        /// but the 5 second wait still runs before OnEndGame.
        /// </summary>
        private IEnumerator PlayResultEffect()
        {
            machineAnimator.Play("Machine_Deco_Result");
            resultEffectAnimator.gameObject.SetActive(true);
            resultTextAnimator.gameObject.SetActive(true);
            if (resultData.winEffectType == 0)
            {
                Speaker.instance.Play(SoundTag.fortune_slot_win_3);
                resultEffectAnimator.Play("Result_JackPot");
                resultTextAnimator.Play("Result_JackPot");
            }
            else if (resultData.winEffectType == 1)
            {
                Speaker.instance.Play(SoundTag.fortune_slot_win_2);
                resultEffectAnimator.Play("Result_MegaWin");
                resultTextAnimator.Play("Result_MegaWin");
            }
            else if (resultData.winEffectType == 2)
            {
                Speaker.instance.Play(SoundTag.fortune_slot_win_1);
                resultEffectAnimator.Play("Result_BigWin");
                resultTextAnimator.Play("Result_BigWin");
            }
            
            yield return new WaitForSeconds(5f);
            resultEffectAnimator.gameObject.SetActive(false);
            resultTextAnimator.gameObject.SetActive(false);
            OnEndGame();
        }

        /// <summary>
        /// Covers every reel, including the bonus reel, and both border and symbol effects.
        /// </summary>
        void HideSymbolEffect()
        {
            foreach (SlotReelData data in reelList)
            {
                for (int i = 0; i < data.borderEffect.Length; ++i)
                    data.borderEffect[i].gameObject.SetActive(false);
                for (int i = 0; i < data.symbolEffect.Length; ++i)
                    data.symbolEffect[i].gameObject.SetActive(false);
            }
        }

        void OnEndGame()
        {
            DebugLog.Print("OnEndGame coinCount : " + coinCount + ", isAuto : " + isAuto);

            UpdateChips();

            // Ends the round only once. A later call, for example after OnClickBG, only refreshes
            // chips.
            if (!_isSpinning) return;

            _isSpinning = false;
            // Auto mode keeps spinning while coins remain; otherwise the result popup opens.
            // SetButtons runs after _isSpinning is cleared, since it returns early while spinning.
            if (isAuto && coinCount > 0)
            {
                StartSpin();
            }
            else
            {
                resultPopup.gameObject.SetActive(true);
                resultPopup.ShowResultPopup();
                SetButtons();

                isAuto = false;
            }
        }

        public void XXP_CASINO_RunSlotMachine_L2C_1(IMessage message)
        {
            message.MakeClassLog();
            resultData = (XXP_CASINO_RunSlotMachine_L2C_1)message;
            // On success, remainCredit replaces the coin count, and each reel's stop index is
            // saved to GlobalData before the reels are stopped on it. This assumes
            // FortuneSlotReelIndex already holds at least param.Count entries, as InitSlot fills
            // them.
            if (resultData.result == EC.Normal)
            {
                resultPopup.SetResult(resultData);
                coinCount = (int)resultData.remainCredit;
                coinCountText.text = LanguagePack.GetMultiLingualText("GACHA_COMMON_COIN") + " : " + coinCount;
                for(int i = 0; i < resultData.param.Count; ++i)
                    GlobalData.FortuneSlotReelIndex[i] = resultData.param[i];
                StartCoroutine("PlayEndSpinReel");
            }
            else
            {
                // On failure, the reels snap to rest, buttons and chips refresh, and the slot
                // machine state is requested again.
                TerminateAllReels();
                SetButtons();
                UpdateChips();
                NetController.Instance.Send(new XXP_CASINO_GetSlotMachine_C2L_2 { });
                PopupManager.instance.OpenErrorPopup("Error to spin");
            }
        }

        /// <summary>
        /// Does not read the message contents. It builds the slot if InitSlot has not completed yet
        /// and refreshes the buttons and chip display.
        /// </summary>
        public void XXP_CASINO_GetSlotMachine_L2C_2(IMessage message)
        {
            if (!_isInit)
                InitSlot();
            SetButtons();
            UpdateChips();
        }

        public void XXP_CASINO_RequestItemDelivery_L2C_3(IMessage message)
        {
            message.MakeClassLog();
            XXP_CASINO_RequestItemDelivery_L2C_3 msg_l2c = (XXP_CASINO_RequestItemDelivery_L2C_3)message;
            // Only Ticket entries matter. A nonzero count plays the insert-coin effect; a zero
            // count asks the server for the slot machine state again.
            foreach (XXP_CASINO_GachaCoinInfo_1 info in msg_l2c.gachaCoins)
            {
                if (info.coinType != IDC.Ticket) continue;

                if (info.count != 0)
                {
                    SetButtons(true);
                }
                else
                {
                    DebugLog.Warning("RequestItemDelivery failed. Delivery coin : " + info.count + ", Current coinCount : " + coinCount);
                    NetController.Instance.Send(new XXP_CASINO_GetSlotMachine_C2L_2 { });
                }
            }
        }

        public void XXP_CASINO_GachaRanking_L2C_1(IMessage message)
        {
            message.MakeClassLog();
            XXP_CASINO_GachaRanking_L2C_1 messageL2C = (XXP_CASINO_GachaRanking_L2C_1)message;
            winnerListPopup.ShowWinnerList(messageL2C.rankList);
        }

        /// <summary>
        /// Walks ShopControl.FortuneSlotProduct in order, filling coinProductList slot i from each
        /// product. Example: discountRate 0.15 shows "15%", and chip 12 with chipBase 10 puts 2
        /// into the free-spin text. Afterwards, store prices replace the server price when a store
        /// list exists.
        /// </summary>
        public void UpdateProductInfos()
        {
            int i = 0;
            ShopControl.FortuneSlotProduct.ForEach(delegate (XXP_CASINO_Product_1 product)
            {
                _productDataList.Add(product);
                coinProductList[i].productID = product.productID;
                // Goes through the CoinProduct setter, which also writes coinCountText.
                coinProductList[i].coinCount = (int)product.chipBase;
                // Formats the first price entry with two decimals; this is later overwritten if a
                // store price is found.
                coinProductList[i].priceText.text = product.priceList[0].price.ToString("F2");

                if (product.discountRate > 0)
                {
                    coinProductList[i].discountRate.SetActive(true);
                    coinProductList[i].discountRateText.text = ((int)(product.discountRate * 100)).ToString() + "%";
                }
                else
                {
                    coinProductList[i].discountRate.SetActive(false);
                }

                if (product.chip - product.chipBase > 0)
                {
                    coinProductList[i].freeSpinText.gameObject.SetActive(true);
                    coinProductList[i].freeSpinText.text = string.Format(LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON3"), (product.chip - product.chipBase).ToString()) + " " + LanguagePack.GetMultiLingualText("GACHA_SLOT_BUTTON1");
                }
                else
                {
                    coinProductList[i].freeSpinText.gameObject.SetActive(false);
                }
                DebugLog.Print("[FortuneSlot] ProductID : " + product.productID + ", Coin count : " + (int)product.chip + ", CoinBase count : " + (int)product.chipBase);
                i++;
            });

            if (GlobalData.googleProductInfoList == null) return;
            UpdateProductInfos(GlobalData.googleProductInfoList);
        }

        /// <summary>
        /// Matches store entries by productID. Products with no match keep the server price text.
        /// </summary>
        public void UpdateProductInfos(List<GoogleProductInfo> googleProductInfoList)
        {
            for (int i = 0; i < coinProductList.Count; i++)
            {
                GoogleProductInfo tProductInfo = googleProductInfoList.Find(t => t.mProductId == coinProductList[i].productID);
                if (tProductInfo != null)
                {
                    coinProductList[i].priceText.text = tProductInfo.mPrice;
                    DebugLog.Print("[FortuneSlot] ProductID : " + coinProductList[i].productID + ", price : " + tProductInfo.mPrice);
                }
            }
        }

        public void OnPurchase(HSPResult result)
        {
            // The using block disposes the result once handling ends.
            using (result)
            {
                GlobalData.bConnectWhenLogin = true;
                GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.FortuneItem;

                // Reconnects to the lobby after any purchase outcome when this is not a restore
                // login and HSPCore is logged in with a ticket.
                if (!NetController.Instance.isRestoreLogin && HSPCore.IsLoggedIn && HSPCore.GetInstance().GetTicket() != null)
                {
                    LobbyNetworkController.ConnectLobby();

                    DebugLog.Print("[FortuneSlot] OnPurchase ConnectLobby");
                }

                if (result.IsSuccess())
                {
                    PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.PURCHASE);

                    // Currency and price come from the product at _purchasedIndex, saved in
                    // OnClickBuyCoin. They are reported to Adjust and ToastAnalyticsController.
                    string currency = _productDataList[_purchasedIndex].priceList[0].currency;
                    float price = float.Parse(_productDataList[_purchasedIndex].priceList[0].price.ToString());

                    Adjust.trackPurchase("ADJUST_PURCHASE_EVENT_TOKEN", currency, price);

                    DebugLog.Print("[FortuneSlot] Purchase success. productID " + _productDataList[_purchasedIndex].productID + ", price " + price + ", currency " + currency);

                    ToastAnalyticsController.TracePurchase(_productDataList[_purchasedIndex].productID, price, price, currency);

                    GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby;
                }
                else
                {
                    GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;
                    DebugLog.Warning(string.Format("[FortuneSlot] Failed to purchase. Result code - {0}, Result detail – {1}", result.GetCode(), result.GetMessage()));
                }
            }
        }

        public override void Ans_JoinLobby(int errorCode)
        {
            // The base handler runs first; buttons and chips refresh only when errorCode is 0.
            base.Ans_JoinLobby(errorCode);

            if (errorCode == 0)
            {
                SetButtons();
                UpdateChips();
            }

        }

        public void OnShareFortuneSlotWin()
        {
            // The link name uses the result popup's largest chip win; the description uses the
            // undivided first reward table entry.
            string LinkName = string.Format(LanguagePack.GetMultiLingualText("GACHA_SLOT_RESULT_POPUP_SHARE1"), Utility.MoneyToString(resultPopup.biggistWinChip), LanguagePack.GetMultiLingualText("GACHA_BROADCAST_SLOT"));
            string LinkDescription = string.Format(LanguagePack.GetMultiLingualText("GACHA_SLOT_RESULT_POPUP_SHARE2"), Utility.MoneyToString(GlobalData.FortuneSlotData.rewardTable[0]));

            DebugLog.Print("[OnShareFortuneSlotWin] LinkName : " + LinkName + ", LinkDescription : " + LinkDescription + ", picture index : " + resultPopup.biggistWinType);

            string pictureURL = string.Empty;
            // In China, sharing goes through QQ when it is installed; otherwise an alert is shown
            // and nothing is sent.
            if (GlobalData.CountryIndex == COUNTRY.China)
            {
                if (QQ.IsInstall)
                {
                    DebugLog.Print("OnShareFortuneSlotWin : QQ");
                    pictureURL = GlobalData.DownloadServerURL + "/common/resources/thumbnail_qqshare/qq_fortuneslot" + resultPopup.biggistWinType + ".png";
                    QQ.Send(LinkName, LinkDescription, GlobalData.QQiOSShareURL, pictureURL);
                }
                else
                {
                    PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("FBPOST_QQALERT"));

                    return;
                }
            }
            else
            {
                // Guest logins cannot share. The result popup's collider is disabled and the popup
                // is set as the system popup's previous popup, so it returns after the alert
                // closes.
                if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.GUEST)
                {
                    PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("GACHA_SLOT_RESULT_POPUP_SHARE3"));
                    if (resultPopup != null)
                    {
                        resultPopup.EnableCollider(false);
                        PopupBase LoginCaratGameResult = PopupManager.instance.GetPopup(PopupType.SystemPopup);
                        if (LoginCaratGameResult != null)
                        {
                            LoginCaratGameResult.SetPrevPopup(resultPopup.gameObject);
                        }
                    }
                    return;
                }

                // The picture file name ends with the result popup's biggistWinType, which selects
                // the thumbnail.
                pictureURL = GlobalData.DownloadServerURL + "/common/resources/thumbnail_fbshare/fb_fortuneslot" + resultPopup.biggistWinType + ".png";
                System.Uri URI = new System.Uri(GlobalData.URL_CANVAS_APP);

                FB.FeedShare(string.Empty, URI, LinkName, Configuration.PRODUCT_NAME, LinkDescription, new System.Uri(pictureURL), string.Empty, FortuneSlotShareCallBack);
            }
        }

        public void FortuneSlotShareCallBack(Facebook.Unity.IShareResult result)
        {
            DebugLog.Print("FortuneSlotShareCallBack CallBack : " + result.RawResult + ", Error : " + result.Error);

            // The analytics event is sent for any result that was not cancelled.
            if (!result.Cancelled)
            {
                ToastAnalyticsController.TraceEvent("EVENT", "TIMELINE_SHARE", "CARATGAME", string.Empty, 0);
            }
        }

        public void OnClickSpin()
        {
            if (_isInsertCoinEffectOn) return;

            // A manual spin needs auto off, coins left and no spin running. Any other case only
            // resyncs the buttons.
            if (!isAuto && coinCount > 0 && !_isSpinning)
            {
                Speaker.instance.Play(SoundTag.fortune_slot_btn_spin);
                StartSpin();
            }
            else
            {
                SetButtons();
            }
        }

        public void OnClickAuto()
        {
            if (_isInsertCoinEffectOn) return;

            // Turning auto on starts a spin right away. Turning it off lets the current spin
            // finish, and OnEndGame then shows the result instead of spinning again.
            if (!isAuto)
            {
                if (coinCount > 0 && !_isSpinning)
                {
                    isAuto = true;
                    Speaker.instance.Play(SoundTag.fortune_slot_btn_spin);
                    StartSpin();
                }
            }
            else
            {
                isAuto = false;
                SetButtons();
            }
        }

        public void OnClickBuyCoin(int index)
        {
            if (GlobalData.IsMobileStoreProductEmpty())
            {
                PopupManager.instance.ShowMarketLoginFailPopup();
                return;
            }

            // Out-of-range indices are ignored. bConnectWhenLogin is cleared before the purchase,
            // and OnPurchase sets it back to true.
            if (index < 0 || index > coinProductList.Count - 1) return;

            GlobalData.bConnectWhenLogin = false;
            _purchasedIndex = index;

            HSPPayment.Purchase(coinProductList[index].productID, this);

            DebugLog.Print("[FortuneSlot] OnClickBuyCoin : " + coinProductList[index].productID);
        }

        public void OnClickRecentWinner()
        {
            XXP_CASINO_GachaRanking_C2L_1 msg = new XXP_CASINO_GachaRanking_C2L_1();
            // The request is sent and the popup opens at once; XXP_CASINO_GachaRanking_L2C_1 fills
            // the list when the reply arrives.
            msg.gachaType = 1;
            NetController.Instance.Send(msg);
            winnerListPopup.gameObject.SetActive(true);
        }

        public void OnClickPayTable()
        {
            payTablePopup.gameObject.SetActive(true);
        }

        public void OnClickFbShare()
        {
            OnShareFortuneSlotWin();
        }

        public void OnClickBG()
        {
            // Skips the result effect only while it is showing. Stopping the coroutine by name
            // works because it was started by name, and OnEndGame then ends the round once.
            if (resultEffectAnimator.gameObject.activeSelf)
            {
                StopCoroutine("PlayResultEffect");
                Speaker.instance.EffStop();
                resultEffectAnimator.gameObject.SetActive(false);
                resultTextAnimator.gameObject.SetActive(false);
                OnEndGame();
            }
        }

        public void OnClickClose()
        {
            // Leaving is blocked while a spin is running; the back action goes through the same
            // check.
            if (_isSpinning) return;

            Speaker.instance.EffStop();
            SystemScript.LoadLevel(SceneType.FortuneGameLobby);
        }

        public void OnBack()
        {
            OnClickClose();
        }
    }
}
