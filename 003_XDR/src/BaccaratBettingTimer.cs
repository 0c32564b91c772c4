/*
 * Shows the betting countdown and, when there is one, the table's betting leader. A caller sets
 * the times with SetTime and runs StartBettingTimer as a coroutine. That coroutine counts
 * _remainTime down each frame, updates the text and fill image and plays count sounds; disabling
 * the object stops it. Update refreshes the leader panel every frame from BaccaratTable.
 * ShowBettingLeader switches between the leader view and the place-your-bet text, moving the timer
 * and clearing the rising-star effects when the leader view is hidden.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BaccaratBettingTimer : MonoBehaviour
{
    #region data
    /// <summary>
    /// Timer local positions for the two layouts; ShowBettingLeader picks one of them.
    /// </summary>
    private static Vector3 timerPosInPlaceYourBet = new Vector3(102f, 193f, 0);    // the position in place your bet
    private static Vector3 timerPosInBettingLeader = new Vector3(-146f, 193f, 0);  // the position in the bettingleader

    /// <summary>
    /// Set by ShowBettingLeader; IsBettingLeaderOn also requires the object to be active.
    /// </summary>
    private bool bShowBettingLeader = false;

    [SerializeField]
    private GameObject _bettingLeader = null;

    [SerializeField]
    private GameObject _placeYourBet = null; // this text is visible when no bettingleader is specified

    [SerializeField]
    private Transform _timerRoot = null;

    [SerializeField]
    private RawImage _photo = null;         // a photo of bettingleader

    [SerializeField]
    private Text _txtNick = null;           // a name of bettingleader

    [SerializeField]
    private Text _txtWinRatio = null;

    [SerializeField]
    private SpriteSetter _bettingAction; // banker, player, pair

    [SerializeField]
    private Text _txtRemainTime = null;     // in integer, the remain number is in second
    [SerializeField]
    private Image _imageFilledImage = null; // as the time goes by, size of this image decreases.

    private float _filledImageRatio = 0f;
    private float _totalTime = 0f;
    private float _remainTime = 0f;

    public float TotalTime
    {
        get { return _totalTime; }
    }
    public float RemainTime
    {
        get { return _remainTime; }
    }
    #endregion

    #region mono
    void OnEnable()
    {
        ShowBettingLeader(false);
    }

    void OnDisable()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;
        baccaratTable.ShowRisingStarSitEffect(0, false);
        baccaratTable.ShowRisingStarPanelEffect(false);
      
      // Stops any running StartBettingTimer loop and drops the leader photo reference.
      base.StopAllCoroutines();
      _photo.texture = null;
    }
    #endregion

    #region function
    public bool IsBettingLeaderOn()
    {
        return bShowBettingLeader && gameObject.activeSelf;
    }

    public void ShowBettingLeader(bool bShow)
    {
        bShowBettingLeader = bShow;

        if (bShow == true)
        {
            _bettingLeader.SetActive(true);
            _placeYourBet.SetActive(false);
            // Showing the leader immediately fills the panel, and that fill may hide it again if
            // no valid leader exists.
            _timerRoot.transform.localPosition = timerPosInBettingLeader;
            UpdateBettingLeader();
        }
        else
        {
          _photo.texture = null;
          _bettingLeader.SetActive(false);
          _placeYourBet.SetActive(true);
            _timerRoot.transform.localPosition = timerPosInPlaceYourBet;
            BaccaratTable baccaratTable = BaccaratTable.Instance;
            baccaratTable.ShowRisingStarSitEffect(0, false);
            baccaratTable.ShowRisingStarPanelEffect(false);
        }
    }

    /// <summary>
    /// Sets both times and the fill together; for example, 12 of 20 seconds left gives a fill of
    /// 0.6. Expects totalTime to be above 0.
    /// </summary>
    public void SetTime(float remainTime, float totalTime)
    {
        _remainTime = remainTime;
        _totalTime = totalTime;

        _filledImageRatio = _remainTime / _totalTime;
        if (_filledImageRatio < 0)
        {
            _filledImageRatio = 0;
        } 

        _imageFilledImage.fillAmount = _filledImageRatio;
    }

    public IEnumerator StartBettingTimer()
    {
        // Do timeover tracking if user joined baccarat room
        if (GlobalData.IsJoinBaccaratRoom == true)
        {
            // Flag off
            GlobalData.IsJoinBaccaratRoom = false;

            // Timer right calculation	
            DebugLog.Print("StartBettingTimer, Time : " + System.DateTime.Now);
            // Only the first timer after joining a room is corrected, by subtracting the
            // wall-clock time since joining. Example: 15 s left and 3.2 s since joining leaves
            // 11.8 s.
            System.TimeSpan elapsedTime = System.DateTime.Now - GlobalData.JoinBaccaratRoomTime;
            DebugLog.Print("elapsedTime : " + elapsedTime.TotalMilliseconds);

            // Remain time
            _remainTime = _remainTime - ((float)elapsedTime.TotalMilliseconds * 0.001f);
        }

        // -1 marks the first frame, so no sound plays until the shown second first changes.
        int prevTime = -1;
   
        while (true)
        {
            _remainTime -= Time.deltaTime;
            // Once time runs out, the display is pinned to 0 and the coroutine ends.
            if (_remainTime <= 0)
            {
                _txtRemainTime.text = 0.ToString();
                _imageFilledImage.fillAmount = 0f;
                yield break;
            }

            // Truncated to whole seconds, so 4.7 shows as 4.
            _txtRemainTime.text = ((int)_remainTime).ToString();

            // Sounds play once per change of whole second: the timeover sound when it drops to 0
            // (under one second left), and the count sound at 5 down to 1.
            if (prevTime != -1 && prevTime != (int)_remainTime)
            {
                if ((int)_remainTime == 0)
                {
                    Speaker.instance.Play(SoundTag.baccarat_bet_timeover);
                }
                else if ((int)_remainTime <= 5)
                {
                    Speaker.instance.Play(SoundTag.baccarat_bet_count);
                }
            }
            prevTime = (int)_remainTime;

            _filledImageRatio = _remainTime / _totalTime;
            if (_filledImageRatio < 0)
            {
                _filledImageRatio = 0;
            }

            _imageFilledImage.fillAmount = _filledImageRatio;
            yield return null;
        }
    }


    public void UpdateBettingLeader()
    {
        BaccaratTable baccaratTable = BaccaratTable.Instance;

        BaccaratPlayer bettingLeader = baccaratTable.GetBettingLeader();

        int bettingLeaderRatio = baccaratTable.BettingLeaderRatio();

        // With no leader, or with a leader whose winBet side lies outside 0 to 2, the panel is
        // hidden.
        if (bettingLeader == null)
        {
            ShowBettingLeader(false);
            return;
        }

        int bettingLeaderAction = bettingLeader._myPlayerInfo.winBet.side;
        if (bettingLeaderAction >= 0 &&
            bettingLeaderAction <= 2)
        {
            // When LanguagePack.IsLanguage_CN is true, the sprite index is offset by 3, so sides 0
            // to 2 map to sprites 3 to 5.
            if (LanguagePack.IsLanguage_CN() == true)
            {
                _bettingAction.Set(bettingLeaderAction + 3);
            }
            else
            {
                _bettingAction.Set(bettingLeaderAction);
            }
        }
        else
        {
            ShowBettingLeader(false);
            return;
        }

        _photo.texture = bettingLeader.playerUI.GetRawImagePhoto().texture;
        _txtNick.text = bettingLeader._myPlayerInfo.info.nick;
        _txtWinRatio.text = LanguagePack.GetMultiLingualText("BACCARAT_BET_LEADER_WINRATE") + " " + bettingLeaderRatio.ToString() + "%";

        // The panel effect shows only while the leader view is on and the object is active.
        if (IsBettingLeaderOn() == true)
        {
            baccaratTable.ShowRisingStarPanelEffect(true);
        }

        int bettingLeaderSit = bettingLeader._myPlayerInfo.info.sitNo;
        // The seat effect shows only for seat numbers 0 to 6; any other seat turns it off.
        if (bettingLeaderSit >= 0 && bettingLeaderSit < 7)
        {
            baccaratTable.ShowRisingStarSitEffect(bettingLeaderSit, true);
        }
        else
        {
            baccaratTable.ShowRisingStarSitEffect(0, false);
        }

    }

    void Update()
    {
        // Refreshing every frame keeps the leader, photo and effects in step with the table.
        UpdateBettingLeader();
    }
    #endregion
}
