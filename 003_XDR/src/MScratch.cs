/*
 * Runs the scratch-card game screen. A session starts with a scratch request to the server. The
 * response stores the prize, updates the ticket count, and then enables either manual scratching
 * or an animated auto scratch. Pointer drags and the auto-scratch animator both paint clear lines
 * into a private copy of the mask texture through Brush. Once enough pixels are revealed, or the
 * animation finishes, PlayResultEffect shows the win and OnEndGame resets the mask and buttons.
 * Buying tickets goes through HSPPayment and ends in the item delivery handler. A lobby reconnect
 * during a session reloads chips and tickets from the join payload.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using com.adjust.sdk;
using Facebook.Unity;
using FortuneSlot;
using XDR;

public class MScratch : SceneRootBase, HSPPayment.HSPPurchaseCB
{
    /// <summary>
    /// These values are compared with resultData.winEffectType to pick the result sound and
    /// animation; any other value plays neither.
    /// </summary>
    public static class WinEffectType
    {
        public const int JackPot = 0;
        public const int MegaWin = 1;
        public const int BigWin = 2;
    }

    public RawImage _rawImageMask;
    RectTransform _rtMask;
    /// <summary>
    /// A fresh copy of tex2DMask made in ResetMask; painting only ever changes this copy, never the
    /// shared asset.
    /// </summary>
    private Texture2D _maskingTexture;
    /// <summary>
    /// Set when a scratch request is sent and cleared when its response arrives, so Ans_JoinLobby
    /// knows whether to rebuild the screen after a reconnect.
    /// </summary>
    bool _bResetGameWhenReconnent;
    /// <summary>
    /// Gates the pointer handlers; true only between a manual-mode server response and the reveal
    /// threshold being reached.
    /// </summary>
    bool _bEnableScratch;
    /// <summary>
    /// While true, LateUpdate drives the brush from _autoScratchTransform instead of the pointer.
    /// </summary>
    bool _bAutoScratch;
    [SerializeField] private Animator _autoScratchAnimator; //< 내부에 auto scratch timeline 있음
    [SerializeField] private Transform _autoScratchTransform;

    public GameObject _purchaseBtns;
    public Text[] _txtPurchaseTicket;
    public Text[] _txtPurchasePrice;
    public GameObject[] _purchaseIconSale;
    public Text[] _txtPurchaseSale;
    public Text _txtFreeTickets;
    public Text _txtMyChips;
    public Button _btnAuto;
    public Image _popupBlocker;
    public ScratchPayTablePopup _scratchPayTablePopup;
    public FortuneWheelRankingPopup rankingPopup;

    Vector2 _mousePos = new Vector2();
    /// <summary>
    /// Previous and current brush positions in mask-rect units. Both zero marks "no stroke yet" in
    /// auto mode, and LateUpdate then seeds them from the animator position.
    /// </summary>
    Vector2 _texPos1;
    Vector2 _texPos2;
    Color[] _texel;
    Color[] _clearTexel;
    public Texture2D tex2DMask;

    /// <summary>
    /// Running total of pixels cleared, as returned by Drawing.PaintLineNoGauss; GetEraseRatio
    /// compares it with _totalPixelCnt.
    /// </summary>
    int _revealPixelCnt;
    int _totalPixelCnt;
    /// <summary>
    /// Texture pixels per rect unit. For example, a 256-pixel texture on a 512-unit rect gives 0.5,
    /// so rect position 300 maps to texel 150.
    /// </summary>
    float _widthRate;
    float _heightRate;

    [SerializeField] private GameObject _gacha_Scratch_BG_Flare;    // Flare Effect
    [SerializeField] private GameObject _gacha_Scratch_Particle;    // Particle Effect( Holder )
    [SerializeField] private GameObject _card_Effect;
    [SerializeField] private GameObject _mask_Effect;               // Particle Effect of scratch border

    [SerializeField] private ParticleSystem _particle1;
    [SerializeField] private ParticleSystem _particle2;

    /// <summary>
    /// Remaining play time of the current scratch sound, shared by every PlayDragSound coroutine;
    /// while it is above zero, new sounds are skipped.
    /// </summary>
    float _scratchSoundPlayTime = 0;

    [SerializeField] public Animator resultTextAnimator;
    [SerializeField] public Animator resultEffectAnimator;

    [SerializeField] private Text _txtEffectResultChip;
    [SerializeField] private Button _btnEffectResultCollect;
    [SerializeField] private Button _btnEffectResultFBShare;

    /// <summary>
    /// The last successful scratch response; PlayResultEffect and OnShareFortuneScratchWin read its
    /// chip and winEffectType.
    /// </summary>
    XXP_CASINO_RunGachaScratch_L2C_1 resultData;

    public int brushHardness = 20;
    public int brushWidth = 20;
    /// <summary>
    /// Fraction of mask pixels that must be cleared before the result shows; 0.7 on a 65536-pixel
    /// mask means 45876 pixels.
    /// </summary>
    [SerializeField] float _openRatio = 0.7f;

    /// <summary>
    /// 문지르면서 플레이 되는 사운드 재생의 최소 거리 조건
    /// </summary>
    [SerializeField] int _soundDist = 20;

    private XXP_CASINO_Product_1 _cashItemInfo;
    /// <summary>
    /// Index 0 and 1 back OnClickPurchase1 and OnClickPurchase2 and the two button slots in
    /// UpdatePurchaseButtons.
    /// </summary>
    private XXP_CASINO_Product_1[] _cashItemInfoArray = new XXP_CASINO_Product_1[2];

    /// <summary>
    /// Frames left before LateUpdate stops the particles; each stroke resets it to 30, so particles
    /// stop about 30 frames after the last movement.
    /// </summary>
    private int _particleCounter = 0;

    private void PlayParticle()
    {
        _particle1.Play();
        _particle2.Play();
    }

    private void StopParticle()
    {
        _particle1.Stop();
        _particle2.Stop();
    }

    public Text _txtMyTicket;
    /// <summary>
    /// Ticket count, kept in GlobalData so it outlives this scene.
    /// </summary>
    long coinCount
    {
        get
        {
            return GlobalData.FortuneScratchCoin;
        }
        set
        {
            GlobalData.FortuneScratchCoin = value;
        }
    }

    /// <summary>
    /// coinCount 값으로 갱신
    /// </summary>
    private void UpdateMyTicket()
    {
        string templateString = LanguagePack.GetMultiLingualText("CARATEXCHANGE_MENU_03"); // FORTUNE SLOT TICKETS:{0}
        _txtMyTicket.text = string.Format(templateString, coinCount);
    }

    /// <summary>
    /// effect 계열 스케줄 ON/OFF (컨탠츠 자체에서 동작)
    /// </summary>
    void ShowTicketEffect(bool bShow)
    {
        _gacha_Scratch_BG_Flare.SetActive(bShow);
        _gacha_Scratch_Particle.SetActive(bShow);
        _card_Effect.SetActive(bShow);
    }

    void ShowScratchBorderEffect(bool bShow)
    {
        _mask_Effect.SetActive(bShow);
    }

    private void UpdateMyChips()
    {
        _txtMyChips.text = Utility.MoneyToString(GlobalData.Chips);
    }

    public GameObject _txtInfo;
    public GameObject _btnClickToStart;
    public GameObject _btnAutoScratch;

    /// <summary>
    /// 티켓을 가지고 있지 않다면 true
    /// </summary>
    void ShowPurchaseButtons(bool bShow)
    {
        // True shows the purchase buttons and hides start, auto and info; false does the reverse
        // and turns the ticket and border effects on.
        _purchaseBtns.SetActive(bShow);
        _btnClickToStart.SetActive(!bShow);
        _btnAuto.gameObject.SetActive(!bShow);
        _txtInfo.gameObject.SetActive(!bShow);

        ShowTicketEffect(!bShow);
        ShowScratchBorderEffect(!bShow);

        if (bShow)
        {
            // The track is switched only when a different clip is playing, so repeated calls don't
            // restart the music.
            if (Speaker.currentMusicClip.clip.name != Speaker.instance.GetClip(SoundTag.fortune_main_bgm).name)
            {
                Speaker.instance.PlayMusic(SoundTag.fortune_main_bgm);
            }
        }
        else
        {
            if (Speaker.currentMusicClip.clip.name != Speaker.instance.GetClip(SoundTag.fortune_scratch_act).name)
            {
                Speaker.instance.PlayMusic(SoundTag.fortune_scratch_act);
            }
        }
    }

    private void SetInfoText(string txt)
    {
        _txtInfo.GetComponent<Text>().text = txt;
    }

    public UISpriteText _topPrize;
    public UISpriteText _scratchPrize;

    private void UpdatePurchaseButtons()
    {
        // Fills both button slots; a missing product only logs and leaves its slot unchanged.
        for (int i = 0; i < 2; ++i)
        {
            if (_cashItemInfoArray[i] == null)
            {
                DebugLog.Error("_cashItemInfo is null");
                continue;
            }

            string str = GlobalData.PriceString(_cashItemInfoArray[i].productID);
            // With no store price string, it falls back to the first list price with two decimals,
            // e.g. 4.99.
            if (str == null)
            {
                str = _cashItemInfoArray[i].priceList[0].price.ToString("F2");
            }

            _txtPurchasePrice[i].text = str;
            _txtPurchaseTicket[i].text = string.Format("{0} {1}", _cashItemInfoArray[i].chip, LanguagePack.GetMultiLingualText("GACHA_SCRATCH_BUTTON" + (i + 1))); //{ 0} TICKET

            if (_cashItemInfoArray[i].discountRate != 0)
            {
                _purchaseIconSale[i].gameObject.SetActive(true);
                // discountRate is a fraction, so 0.25 shows as "25%".
                _txtPurchaseSale[i].text = ((int)(_cashItemInfoArray[i].discountRate * 100)).ToString() + "%";
            }
            else
            {
                _purchaseIconSale[i].gameObject.SetActive(false);
            }
        }

        var pd1 = _cashItemInfoArray[1];
        if (pd1 == null)
            return;

        // For example, chip 12 and chipBase 10 give value 2. With no discount, this shows "+2 FREE
        // TICKETS", and the second button shows 10 tickets.
        int value = (int)(pd1.chip - pd1.chipBase);
        if (pd1.discountRate == 0 && value != 0)    //SD-1230  FREE TICKETS 표시규칙 변경 ChipBase는 실제 티켓 수, Chip(Total)은 파일 액수, Chip(Base) 만큼만 지급되고, 지급되는 FREE TICKET 수량은 표현용 만 만큼 계산
        {
            _txtFreeTickets.gameObject.SetActive(true);
            _txtFreeTickets.text = "+" + value + " FREE TICKETS";

            _purchaseBtns.transform.localPosition = Vector3.zero;
            _txtPurchaseTicket[1].text = string.Format("{0} {1}", pd1.chipBase, LanguagePack.GetMultiLingualText("GACHA_SCRATCH_BUTTON" + 2)); //{ 0} TICKET
        }
        else
        {
            _txtFreeTickets.gameObject.SetActive(false);
            // Without the free-ticket label, the buttons move down 12 units.
            _purchaseBtns.transform.localPosition = new Vector3(0, -12, 0);
        }
    }
    public GameObject _purchaseBG;

    private void Start()
    {
        if (Speaker.currentMusicClip.clip.name != Speaker.instance.GetClip(SoundTag.fortune_main_bgm).name)
            Speaker.instance.PlayMusic(SoundTag.fortune_main_bgm);

        // ResetMask must run first, because the rate lines below read the texture size.
        ResetMask();

        _rtMask = _rawImageMask.rectTransform;

        // If either product is missing, Start stops here, and the rates, prize text and buttons
        // are never set.
        if (GlobalData.ProductList != null)
        {
            _cashItemInfoArray[0] = ShopControl.FortuneScratchProduct0;
            _cashItemInfoArray[1] = ShopControl.FortuneScratchProduct1;
            if ((object)_cashItemInfoArray[0] == null || (object)_cashItemInfoArray[1] == null)
            {
                DebugLog.Error("_cashItemInfo is null");
                return;
            }
        }

        _widthRate = _maskingTexture.width / _rtMask.sizeDelta.x;
        _heightRate = _maskingTexture.height / _rtMask.sizeDelta.y;
        // The first reward-table entry is shown as the top prize; the share text uses the same
        // entry.
        _topPrize.text = Utility.MoneyToString(GlobalData.FortuneScratchData.rewardTable[0]);

        UpdatePurchaseButtons();
        UpdateMyTicket();
        UpdateMyChips();

        // In both cases scratching stays off until a server response arrives; only the visible
        // buttons differ.
        if (coinCount == 0)
        {
            _bEnableScratch = false;
            ShowPurchaseButtons(true);
            SetInfoText(string.Empty);
        }
        else
        {
            _bEnableScratch = false;
            ShowPurchaseButtons(false);
            SetInfoText(string.Empty);

            _btnClickToStart.gameObject.SetActive(true);
            _btnAutoScratch.gameObject.SetActive(true);
        }

        StopParticle();

        // Pending network messages are flushed only after the screen is set up, so their handlers
        // find the UI ready.
        if (NetController.Instance != null && NetController.IsConnected)
            NetController.Instance.FlushPendingMessage();
    }

    private void OnDestroy()
    {
        // Stops any drag-sound or result-effect coroutine still running when the scene unloads.
        StopAllCoroutines();
    }

    public void OnClickClose()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        SystemScript.LoadLevel(SceneType.FortuneGameLobby);
    }

    public void OnClickPayTable()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        _scratchPayTablePopup.gameObject.SetActive(true);
        _scratchPayTablePopup.SetPayTableList(GlobalData.FortuneScratchData.rewardTable);
    }

    /// <summary>
    /// 목록 네트웍 요청
    /// </summary>
    public void OnClickRecentWinner()
    {
        // Type 3 is the value the ranking response handler accepts. The popup opens at once and is
        // filled when the response arrives.
        var _msg = new XXP_CASINO_GachaRanking_C2L_1();
        _msg.gachaType = 3;
        NetController.Instance.Send(_msg);
        rankingPopup.gameObject.SetActive(true);
    }

    /// <summary>
    /// 결과창 닫기 및 game resetting
    /// </summary>
    public void OnClickCollect()
    {
        // Stopping by name works because PlayResultEffect is always started with the string
        // overload; this keeps the 5-second timer from calling OnEndGame a second time.
        StopCoroutine("PlayResultEffect");
        Speaker.instance.EffStop();
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        resultEffectAnimator.gameObject.SetActive(false);
        resultTextAnimator.gameObject.SetActive(false);

        OnEndGame();
    }

    /// <summary>
    /// Destroys the previous copy before making a new one, so each session starts fully covered
    /// without leaking textures.
    /// </summary>
    public void ResetMask()
    {
        if (_maskingTexture != null)
        {
            Destroy(_maskingTexture);
            _maskingTexture = null;
        }

        _maskingTexture = Instantiate(tex2DMask);
        _rawImageMask.texture = _maskingTexture;
        _revealPixelCnt = 0;
        // For example, 256 x 256 gives 65536 pixels.
        _totalPixelCnt = _maskingTexture.width * _maskingTexture.height;
    }

    /// <summary>
    /// Returns revealed divided by total. Both are cast to float, so the division is not integer
    /// division and the result runs from 0 upward.
    /// </summary>
    public float GetEraseRatio()
    {
        float ratio;

        ratio = (float)_revealPixelCnt / (float)_totalPixelCnt;

        return ratio;
    }

    /// <summary>
    /// Converts a screen point to rect-local units measured from the rect's bottom-left corner.
    /// </summary>
    Vector2 GetTexPos(Vector3 mousePosition)
    {
        Vector2 retVal;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_rtMask, mousePosition, Camera.main, out retVal);
        // Local points are relative to the pivot, so adding pivot times size shifts them. With
        // pivot 0.5 and width 400, local x -200 becomes 0.
        Vector2 vVirtualPosition = new Vector2(retVal.x + _rtMask.pivot.x * _rtMask.rect.width, retVal.y + _rtMask.pivot.y * _rtMask.rect.height);
        // Truncates to whole units before Brush scales them again.
        vVirtualPosition.Set((int)vVirtualPosition.x, (int)vVirtualPosition.y);

        return vVirtualPosition;
    }

    /// <summary>
    /// The first touch hides the border hint effect.
    /// </summary>
    public void OnPointerDown()
    {
        if (_bEnableScratch == false)
            return;

        ShowScratchBorderEffect(false);
    }

    public void OnBeginDrag()
    {
        if (_bEnableScratch == false)
            return;

        SetInfoText(string.Empty);

        // World position is kept only to place the particles.
        _mousePos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Both ends start at the touch point, so the first OnDrag draws from here.
        _texPos1 = _texPos2 = GetTexPos(Input.mousePosition);
    }

    public void OnDrag()
    {
        if (_bEnableScratch == false)
            return;

        _mousePos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        _texPos2 = GetTexPos(Input.mousePosition);

        // Paints from the last position to the current one, so fast moves leave no gaps.
        Brush(_texPos1, _texPos2);

        // Distance is in rect units before texture scaling; short moves below _soundDist play no
        // sound.
        float dist = Vector2.Distance(_texPos1, _texPos2);
        if (dist > _soundDist)
        {
            // A rising or level y picks scratch_2, a falling y picks scratch_1.
            if ((_texPos1.y - _texPos2.y) <= 0)
            {
                StartCoroutine("PlayDragSound", false);
            }
            else
            {
                StartCoroutine("PlayDragSound", true);
            }
        }

        // Particles follow only real movement; holding still stops them at once.
        if (_texPos1 != _texPos2)
        {
            _particle1.gameObject.transform.position = _mousePos;
            _particle2.gameObject.transform.position = _mousePos;
            PlayParticle();
            _particleCounter = 30;
        }
        else
        {
            StopParticle();
        }

        // The current point becomes the start of the next segment.
        _texPos1 = _texPos2;

        // Clearing the flag first stops later drag events from starting the result effect again.
        if (GetEraseRatio() >= _openRatio)
        {
            _bEnableScratch = false;
            StartCoroutine("PlayResultEffect");
        }
    }

    /// <summary>
    /// Resets both ends so the next drag doesn't draw a line from where this one ended.
    /// </summary>
    public void OnEndDrag()
    {
        if (_bEnableScratch == false)
            return;

        StopParticle();

        _mousePos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        _texPos1 = _texPos2 = GetTexPos(Input.mousePosition);
    }

    /// <summary>
    /// Plays one scratch sound and counts down its length plus 0.2 seconds. Because the counter is
    /// shared, overlapping calls during that time exit at once.
    /// </summary>
    IEnumerator PlayDragSound(bool bUp)
    {
        // Exits when another sound is still counting down.
        if (_scratchSoundPlayTime > 0)
            yield break;

        if (bUp)
        {
            Speaker.instance.Play(SoundTag.fortune_scratch_1);
            _scratchSoundPlayTime = Speaker.instance.AudioClipLength(SoundTag.fortune_scratch_1) + 0.2f;
        }
        else
        {
            Speaker.instance.Play(SoundTag.fortune_scratch_2);
            _scratchSoundPlayTime = Speaker.instance.AudioClipLength(SoundTag.fortune_scratch_2) + 0.2f;
        }

        // Waits one frame before counting down.
        yield return null;

        while (_scratchSoundPlayTime > 0)
        {
            _scratchSoundPlayTime -= Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// Scales both points into texture pixels, paints a clear line, and adds the pixel count
    /// returned by the line painter to the reveal total.
    /// </summary>
    public void Brush(Vector2 p1, Vector2 p2)
    {
        if (_maskingTexture == null)
            return;

        // Sample mode is set on the shared Drawing state before every line.
        Drawing.NumSamples = Samples.None;

        // A zero end point becomes a single dab at p1.
        if (p2 == Vector2.zero)
            p2 = p1;

        p1.x = (int)(p1.x * _widthRate);
        p1.y = (int)(p1.y * _heightRate);
        p2.x = (int)(p2.x * _widthRate);
        p2.y = (int)(p2.y * _heightRate);

        // Color.clear makes the painted pixels fully transparent, revealing what lies beneath the
        // mask.
        _revealPixelCnt += Drawing.PaintLineNoGauss(p1, p2, brushWidth, Color.clear, brushHardness, _maskingTexture);
        // Uploads the changed pixels so the RawImage shows the stroke this frame.
        _maskingTexture.Apply();
    }

    public void OnClickClickToStart()
    {
        // Marked before sending, so a reconnect before the answer arrives triggers the rebuild in
        // Ans_JoinLobby.
        _bResetGameWhenReconnent = true;

        var _msg = new XXP_CASINO_RunGachaScratch_C2L_1();
        NetController.Instance.Send(_msg);

        _btnClickToStart.SetActive(false);
        SetInfoText(LanguagePack.GetMultiLingualText("GACHA_SCRATCH_AREA2"));    // FREE RUB TO WIN
        _btnAutoScratch.gameObject.SetActive(false);
        _btnClickToStart.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends the same request as manual start but sets _bAutoScratch; the animation itself begins
    /// only when the response arrives.
    /// </summary>
    public void OnClickAutoScratch()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        _bResetGameWhenReconnent = true;

        var _msg = new XXP_CASINO_RunGachaScratch_C2L_1();
        NetController.Instance.Send(_msg);

        _btnClickToStart.SetActive(false);
        SetInfoText(LanguagePack.GetMultiLingualText("GACHA_SCRATCH_AREA2"));    // FREE RUB TO WIN
        _btnAutoScratch.gameObject.SetActive(false);
        _btnClickToStart.gameObject.SetActive(false);
        _bAutoScratch = true;
        // Zeroed positions tell LateUpdate to seed a new stroke.
        _texPos1 = _texPos2 = Vector2.zero;
        _mousePos = Vector2.zero;
    }

    public void XXP_CASINO_RunGachaScratch_L2C_1(XDR.IMessage msg)
    {
        // Any answer ends the pending state, whatever its result code.
        _bResetGameWhenReconnent = false;

        XXP_CASINO_RunGachaScratch_L2C_1 _msg = (XXP_CASINO_RunGachaScratch_L2C_1)msg;

        if (_msg.result == 0)
        {
            resultData = _msg;
            _scratchPrize.text = Utility.MoneyToString(_msg.chip);
            // The remaining count from the server replaces the local count.
            coinCount = (int)_msg.remainCoin;
            UpdateMyTicket();

            // In auto mode, manual scratching stays disabled while the animator drives the brush.
            if (_bAutoScratch)
            {
                SetInfoText(LanguagePack.GetMultiLingualText(string.Empty));
                _autoScratchAnimator.gameObject.SetActive(true);
                _autoScratchAnimator.Play("Auto_Scratch");
                _texPos1 = _texPos2 = Vector2.zero;
                _mousePos = Vector2.zero;
                ShowScratchBorderEffect(false);
            }
            else
            {
                _bEnableScratch = true;
                SetInfoText(LanguagePack.GetMultiLingualText("GACHA_SCRATCH_AREA1"));
            }

        }
        else
        {
            // On an error code the session ends and the screen returns to the start or purchase
            // state.
            PopupManager.instance.OpenErrorPopup("error", _msg.result);
            OnEndGame();
        }
    }

    /// <summary>
    /// Runs after animation updates, so _autoScratchTransform is at this frame's position when
    /// sampled.
    /// </summary>
    public void LateUpdate()
    {
        if (_bAutoScratch)
        {
            // Particles sit on the auto-scratch point, and the point is projected to screen space
            // for GetTexPos.
            _particle1.transform.position = _particle2.transform.position = _autoScratchTransform.position;
            Vector3 vScreenPos = Camera.main.WorldToScreenPoint(_autoScratchTransform.position);

            if (_particle1.isPlaying == false)
            {
                PlayParticle();
                _particleCounter = 30;
            }

            // On the first auto frame, both ends start at the current point, so no line is drawn
            // from the origin.
            if (_texPos1 == Vector2.zero && _texPos2 == Vector2.zero)
                _texPos1 = _texPos2 = GetTexPos(vScreenPos);

            _texPos2 = GetTexPos(vScreenPos);

            Brush(_texPos1, _texPos2);
            _texPos1 = _texPos2;

            // When the first layer's state reaches normalized time 1, the auto run ends and the
            // result shows, whatever share of the mask was cleared.
            if (_autoScratchAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                _bAutoScratch = false;
                _autoScratchAnimator.gameObject.SetActive(false);
                StartCoroutine("PlayResultEffect");
            }
            else
            {
                // The same direction rule as OnDrag picks the sound; PlayDragSound itself skips
                // calls made while a sound is still playing.
                if ((_texPos1.y - _texPos2.y) <= 0)
                {
                    StartCoroutine("PlayDragSound", false);
                }
                else
                {
                    StartCoroutine("PlayDragSound", true);
                }
            }
        }

        // Manual drags keep the counter above zero; once no stroke has reset it, the particles
        // stop.
        if (_particleCounter <= 0)
        {
            StopParticle();
        }

        --_particleCounter;
        // The counter is held at zero so it can't go negative.
        if (_particleCounter < 0)
            _particleCounter = 0;
    }

    /// <summary>
    /// Counts the mask pixels whose alpha is exactly zero.
    /// </summary>
    public void OnClickPrintAlpha()
    {
        int a = 0;
        Color[] pixels = _maskingTexture.GetPixels();

        foreach (var item in pixels)
        {
            if (item.a == 0f)
            {
                a += 1;
            }
        }
    }

    public override void Ans_JoinLobby(int errorCode)
    {
        base.Ans_JoinLobby(errorCode);

        if (errorCode == 0)
        {
            // Runs only when a scratch request was sent and no response came before the reconnect.
            if (_bResetGameWhenReconnent)
            {
                PopupManager.instance.ShowLoading(false);

                // The join payload is scanned by message id for the account chips and the scratch
                // ticket count.
                XDR.IMessage[] messages = XLOController.LoadMessages(NetController.joinLobbyPayload);

                foreach (XDR.IMessage msg in messages)
                {
                    const int ChipsMID = 156909194;
                    const int GetGachaScratchMID = 43792410;
                    int mid = msg.GetID();
                    if (mid == ChipsMID)
                    {
                        XXP_CASINO_GetAccount_L2C_1 _msg = (XXP_CASINO_GetAccount_L2C_1)msg;
                        GlobalData.Chips = _msg.chip;
                    }
                    else if (mid == GetGachaScratchMID)
                    {
                        XXP_CASINO_GetGachaScratch_L2C_1 _msg = (XXP_CASINO_GetGachaScratch_L2C_1)msg;
                        coinCount = _msg.remainCredit;
                    }
                }

                // This matches the OnEndGame layout, followed by a full mask reset with scratching
                // and auto mode off.
                if (coinCount == 0)
                {
                    ShowPurchaseButtons(true);
                    SetInfoText(string.Empty);
                }
                else
                {
                    ShowPurchaseButtons(false);
                    SetInfoText(string.Empty);

                    _btnClickToStart.gameObject.SetActive(true);
                    _btnAutoScratch.gameObject.SetActive(true);
                }

                _bEnableScratch = false;
                _bAutoScratch = false;
                UpdateMyChips();
                UpdateMyTicket();
                ResetMask();
            }
            // Shows the loading overlay unless the last purchase failed.
            if (GlobalData.PurchaseResult != GlobalData.PurchaseResultCode.Failed)
            {
                PopupManager.instance.ShowLoading(true);
            }

            // Cleared after every successful join, whether or not a rebuild happened.
            _bResetGameWhenReconnent = false;
        }
    }

    public void OnBack()
    {
        OnClickClose();
    }

    public void OnClickPurchase1()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        Purchase(0);
    }

    public void OnClickPurchase2()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        Purchase(1);
    }

    void Purchase(int index)
    {
        PopupManager.instance.ShowLoading(true);
        // Cleared during the purchase and set again in OnPurchase, or here when the product is
        // missing.
        GlobalData.bConnectWhenLogin = false;
        // Stored because OnPurchase reads this product's price and id when the purchase callback
        // arrives.
        _cashItemInfo = _cashItemInfoArray[index];

        if (_cashItemInfo == null)
        {
            DebugLog.Error("_cashItemInfo is null");
            PopupManager.instance.ShowLoading(false);
            GlobalData.bConnectWhenLogin = true;
            return;
        }

        HSPPayment.Purchase(_cashItemInfo.productID, this);
    }

    public void OnPurchase(HSPResult result)
    {
        using (result)
        {
            // Runs first whatever the outcome, restoring the flag cleared in Purchase.
            GlobalData.bConnectWhenLogin = true;
            GlobalData.PurchaseType = GlobalData.PurchaseTypeCode.FortuneItem;

            // Reconnects the lobby when not restoring a login and a login ticket exists.
            if (!NetController.Instance.isRestoreLogin && HSPCore.IsLoggedIn && HSPCore.GetInstance().GetTicket() != null)
            {
                LobbyNetworkController.ConnectLobby();
                DebugLog.Print("MScratch : OnPurchase ConnectLobby");
            }

            if (result.IsSuccess())
            {

                PopupManager.instance.RequestPopupList(PopupManager.PopupTriggerType.PURCHASE);

                // The first price-list entry supplies the currency and amount reported to
                // tracking.
                string tempCurrenty = _cashItemInfo.priceList[0].currency;
                float tempPrice = float.Parse(_cashItemInfo.priceList[0].price.ToString());
                Adjust.trackPurchase("ADJUST_EVENT_TOKEN", tempCurrenty, tempPrice);

                DebugLog.Print("MScratch Purchase success START!!!!!!!!");
                DebugLog.Print("productID " + _cashItemInfo.productID);
                DebugLog.Print("price " + tempPrice);
                DebugLog.Print("currency " + tempCurrenty);

                ToastAnalyticsController.TracePurchase(_cashItemInfo.productID, tempPrice, tempPrice, tempCurrenty);

                if (GlobalData.IsFirstPurchase())
                {
                    GlobalData.SetFirstPurchase();
                }

                // Marks a success; the loading overlay stays up until the item delivery message
                // hides it.
                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.CasinoLobby; //캐시 서버 지급 성공
            }
            else
            {
                // On failure, loading is hidden here, and the Failed code stops Ans_JoinLobby from
                // showing it again.
                PopupManager.instance.ShowLoading(false);

                GlobalData.PurchaseResult = GlobalData.PurchaseResultCode.Failed;
                DebugLog.Print("Result code - " + result.GetCode());
                DebugLog.Print("Result detail – " + result.GetMessage());
            }
        }
    }

    /// <summary>
    /// Handles item delivery after a purchase: it hides loading and acts only on coin entries of
    /// type 3.
    /// </summary>
    public void XXP_CASINO_RequestItemDelivery_L2C_3(XDR.IMessage message)
    {
        Utility.MakeClassLog(message, 0);
        PopupManager.instance.ShowLoading(false);
        XXP_CASINO_RequestItemDelivery_L2C_3 _msg = (XXP_CASINO_RequestItemDelivery_L2C_3)message;

        foreach (XXP_CASINO_GachaCoinInfo_1 gachaCoinInfo in _msg.gachaCoins)
        {
            // A nonzero count switches the screen from purchase buttons to the start buttons.
            if (gachaCoinInfo.coinType == 3)
            {
                if (gachaCoinInfo.count != 0)
                {
                    ShowPurchaseButtons(false);
                    SetInfoText(LanguagePack.GetMultiLingualText("GACHA_SCRATCH_BUTTON3"));
                    _btnClickToStart.gameObject.SetActive(true);
                    _btnAutoScratch.gameObject.SetActive(true);
                    UpdateMyChips();
                    UpdateMyTicket();
                }
                else
                {
                    // A zero count asks the server for the current scratch state again.
                    DebugLog.Warning("RequestItemDelivery failed. Delivery coin : " + gachaCoinInfo.count + ", Current coinCount : " + coinCount);
                    NetController.Instance.Send(new XXP_CASINO_GetGachaScratch_C2L_1());
                }
            }
        }
    }

    public void XXP_CASINO_GachaRanking_L2C_1(XDR.IMessage message)
    {
        Utility.MakeClassLog(message, 0);
        XXP_CASINO_GachaRanking_L2C_1 _msg = (XXP_CASINO_GachaRanking_L2C_1)message;

        // Only type 3 matches the request sent from OnClickRecentWinner.
        if (_msg.gachaType == 3)
        {
            rankingPopup.gameObject.SetActive(true);
            rankingPopup.ShowWinnerList(_msg.rankList);
        }
    }

    /// <summary>
    /// Blocks input, shows the prize and win animation for 5 seconds, then ends the session unless
    /// Collect stopped it first.
    /// </summary>
    IEnumerator PlayResultEffect()
    {
        Speaker.instance.StopMusic();
        _popupBlocker.gameObject.SetActive(true);

        StopParticle();
        resultEffectAnimator.gameObject.SetActive(true);
        resultTextAnimator.gameObject.SetActive(true);

        string templateString = LanguagePack.GetMultiLingualText("FBPOST_POSTING_02");    // WON FORTUNE SLOT RESULT POPUP |  You Have Earned {0}
        // Wraps each placeholder in a rich-text color tag, so "{0}" becomes
        // "<color=#ffbe00>{0}</color>".
        templateString = templateString.Replace("{", "<color=#ffbe00>{");
        templateString = templateString.Replace("}", "}</color>");   // 색상 변경 태그

        _txtEffectResultChip.text = string.Format(templateString, Utility.MoneyToString(resultData.chip));

        // Collect and share buttons still appear even when the value matches none of the three
        // types.
        if (resultData.winEffectType == WinEffectType.JackPot)
        {
            Speaker.instance.Play(SoundTag.fortune_slot_win_3);
            resultEffectAnimator.Play("Result_JackPot");
            resultTextAnimator.Play("Result_JackPot");
        }
        else if (resultData.winEffectType == WinEffectType.MegaWin)
        {
            Speaker.instance.Play(SoundTag.fortune_slot_win_2);
            resultEffectAnimator.Play("Result_MegaWin");
            resultTextAnimator.Play("Result_MegaWin");
        }
        else if (resultData.winEffectType == WinEffectType.BigWin)
        {
            Speaker.instance.Play(SoundTag.fortune_slot_win_1);
            resultEffectAnimator.Play("Result_BigWin");
            resultTextAnimator.Play("Result_BigWin");
        }

        _btnEffectResultCollect.gameObject.SetActive(true);

        // The share button is hidden only for country index 1 on Android.
        if (GlobalData.CountryIndex != 1 || Application.platform != RuntimePlatform.Android)
        {
            _btnEffectResultFBShare.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(5.0f);

        resultEffectAnimator.gameObject.SetActive(false);
        resultTextAnimator.gameObject.SetActive(false);

        OnEndGame();
    }

    /// <summary>
    /// 한 세션(서버로 scratch 정보 요청 받고 1회 송수신)이 끝났을 때 이벤트
    /// </summary>
    void OnEndGame()
    {
        // Shared by Collect, the result timer and scratch errors. It unblocks input, clears both
        // modes, resets the mask and picks the button layout from the ticket count.
        _popupBlocker.gameObject.SetActive(false);

        _bAutoScratch = false;
        _bEnableScratch = false;
        ResetMask();

        // No tickets left shows the purchase buttons; otherwise the start and auto buttons come
        // back.
        if (coinCount == 0)
        {
            ShowPurchaseButtons(true);
            SetInfoText(string.Empty);
        }
        else
        {
            ShowPurchaseButtons(false);
            SetInfoText(string.Empty);

            _btnClickToStart.gameObject.SetActive(true);
            _btnAutoScratch.gameObject.SetActive(true);
        }

        _btnEffectResultCollect.gameObject.SetActive(false);
        _btnEffectResultFBShare.gameObject.SetActive(false);

        UpdateMyTicket();
        UpdateMyChips();
    }

    /// <summary>
    /// 인터페이스 이벤트 FB 공유 버튼
    /// </summary>
    public void OnShareFortuneScratchWin()
    {
        // Builds a share title and description from the last result and the top prize, then posts
        // them through a country-specific service.
        string templateString;

        templateString = LanguagePack.GetMultiLingualText("GACHA_SCRATCH_RESULT_POPUP1");    // You earned {0} Chips from SPINNING A {1}! || 칩

        string linkName = string.Format(templateString, Utility.MoneyToString(resultData.chip), LanguagePack.GetMultiLingualText("GACHA_BROADCAST_CARD"));

        templateString = LanguagePack.GetMultiLingualText("GACHA_SCRATCH_RESULT_POPUP_SHARE1");    // Join me and spin the wheels to win up to {0} Chips here! || 칩
        string linkDescription = string.Format(templateString, Utility.MoneyToString(GlobalData.FortuneScratchData.rewardTable[0]));

        DebugLog.Print("[OnShareFortuneScratchWin] LinkName : " + linkName + ", LinkDescription : " + linkDescription + ", picture index : " + resultData.winEffectType);
        string linkPicture = String.Empty;

        // Country index 1 shares through QQ and shows an alert if it isn't installed.
        if (GlobalData.CountryIndex == 1)
        {
            if (QQ.IsInstall)
            {
                DebugLog.Print("OnShareFortuneScratchWin : QQ");
                linkPicture = GlobalData.DownloadServerURL + "/common/resources/thumbnail_qqshare/qq_fortuneslot" + resultData.winEffectType + ".png";
                QQ.Send(linkName, linkDescription, GlobalData.QQiOSShareURL, linkPicture);
            }
            else
            {
                PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("FBPOST_QQALERT"), 0);
                return;
            }
        }
        else
        {
            // Guest logins get an error popup instead of a share.
            if (GlobalData.LoginType == HSPCore.HSPOAuthProviderType.GUEST)
            {
                PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("GACHA_SLOT_RESULT_POPUP_SHARE3"), 0);
                return;
            }
            // The picture name ends in the win effect number; for example, 2 gives
            // fb_fortuneslot2.png.
            linkPicture = GlobalData.DownloadServerURL + "/common/resources/thumbnail_fbshare/fb_fortuneslot" + resultData.winEffectType + ".png";
            Uri uri = new Uri(GlobalData.URL_CANVAS_APP);
            FB.FeedShare(string.Empty, uri, linkName, Configuration.PRODUCT_NAME, linkDescription, new Uri(linkPicture), string.Empty, FortuneScratchShareCallBack);
        }
    }

    public void FortuneScratchShareCallBack(IShareResult result)
    {
        DebugLog.Print("OnShareFortuneScratchWin CallBack : " + result.RawResult + ", Error : " + result.Error);

        // The share event is traced for every result that wasn't cancelled.
        if (result.Cancelled == false)
        {
            ToastAnalyticsController.TraceEvent("EVENT", "TIMELINE_SHARE", "CARATGAME");
        }
    }
}
