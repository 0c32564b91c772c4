/*
 * Runs one broadcast strip that shows one message at a time from three queues: server notices,
 * game-win announcements and lobby chat. Incoming messages are added to their list, and
 * StartBroadCasting picks the next one by priority: notice first, then winner, then chat. Before
 * starting the matching Play coroutine it clears any running coroutine and tween. Each Play
 * coroutine animates its bar through SideRollingText or UpdownRollingText, then calls
 * OnEndBroadCasting, which re-enters StartBroadCasting so the queues drain in turn. A notice or
 * winner broadcast empties the chat queue, and chat is dropped while either of those bars is
 * visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Chat;
using System.Text;
using DG.Tweening;

public class BroadCastingBar : MonoBehaviour
{
    public RectTransform noticeBar;
    public RectTransform winnerBar;
    public RectTransform chatBar;

    public Text noticeText;
    public Text winnerText;
    public Text currentChatText;
    public Text nextChatText;

    public GameObject newPrivateMessage;
    public Text newPrivateMessageCount;

    public GameObject winnerEffect;
    public Text winnerEffectText;

    /// <summary>
    /// Number of full scroll passes each notice makes across the notice bar.
    /// </summary>
    public int noticeRepeat = 5;

    /// <summary>
    /// Number of full scroll passes a winner announcement makes after its effect finishes.
    /// </summary>
    public int winnerRepeat = 3;
    /// <summary>
    /// Seconds the winner effect stays at full size before it shrinks away.
    /// </summary>
    public float winnerEffectTime = 5f;

    /// <summary>
    /// Pause in seconds after a chat line rolls up, before the next queued item may start.
    /// </summary>
    public float chatPlayMin = .5f;
    public float chatPlayMax = 10f;

    // 1초당 80픽셀
    public float sideRollingSpeed = 1f;
    /// <summary>
    /// Duration in seconds of the upward chat roll, and also how long PlayChat waits for that roll.
    /// </summary>
    public float updownRollingSpeed = 1f;

    /// <summary>
    /// Pending items for the bar; index 0 plays next and is removed as soon as its coroutine
    /// starts.
    /// </summary>
    private List<string> _newNoticeList = new List<string>();
    private List<string> _newWinnerList = new List<string>();
    private List<string> _newChatList = new List<string>();

    /// <summary>
    /// Full-format text of the chat started last; the next PlayChat shows it in currentChatText as
    /// the line rolling away.
    /// </summary>
    private string currentChat;

    /// <summary>
    /// True from the start of PlayChat until its pause ends, so new chat only queues instead of
    /// interrupting the roll.
    /// </summary>
    private bool isPlayingChat = false;

    /// <summary>
    /// Shortened form of the most recently received chat, built with a 30-unit limit; PlayChat
    /// shows whatever it holds when that coroutine starts.
    /// </summary>
    private string _simpleChat = string.Empty;

    /// <summary>
    /// Latest DOTween motion started by either rolling coroutine, kept so Clear can stop it.
    /// </summary>
    private Tweener tweener;

	// Use this for initialization
	void Start ()
    {
        // Subscriptions to the chat and badge singletons; OnDestroy removes the same two handlers.
        ChatManager.Instance.PublicReceiveEvent += OnLobbyChat;
        ChatPrivateBadge.Instance.ChangeBadgeEvent += OnChangeBadgeEvent;
	}

	void OnDestroy()
    {
        ChatManager.Instance.PublicReceiveEvent -= OnLobbyChat;
        ChatPrivateBadge.Instance.ChangeBadgeEvent -= OnChangeBadgeEvent;
        // Stops any running Play coroutine so it cannot touch bars after destruction.
        this.StopAllCoroutines();
        tweener.Kill();
	}

    void OnEnable()
    {
        if (this.chatBar != null)
        {
            // OnDisable hides every bar through Clear, so the chat strip is shown again as the
            // idle state.
            chatBar.gameObject.SetActive(true);
        }
    }

    void OnDisable()
    {
        // Stops animations and hides bars, then the queues are emptied so nothing from before
        // resumes on re-enable.
        this.Clear();

        isPlayingChat = false;
        _simpleChat = string.Empty;

        _newNoticeList.Clear();
        _newWinnerList.Clear();
        _newChatList.Clear();

        StopAllCoroutines();
    }

    public void OnNoticeMessage(XDR.IMessage message)
    {
        Utility.MakeClassLog(message);
        XXP_CASINO_Notice_L2C_1 noticeMessage = (XXP_CASINO_Notice_L2C_1)message;
        // Type 0 is a plain notice and 10000 a winner announcement; other types are logged and
        // ignored.
        if (noticeMessage.type == 0)
        {
            OnNotice(noticeMessage.message);
        }
        else if (noticeMessage.type == 10000)
        {
            // Integer division by 100 drops the remainder, for example 12345 chips is shown as
            // 123.
            OnCaratGameWinner(noticeMessage.user.nickName, noticeMessage.chip/100, noticeMessage.gameSubType);
        }
    }

    // Notice
    public void OnNotice(string notice)
    {
        // Notices queue even while something plays; StartBroadCasting then interrupts it, because
        // notices take priority.
        _newNoticeList.Add(notice);
        this.StartBroadCasting();
    }

    // Carat Game Winner
    public void OnCaratGameWinner(string name, long chip, ushort gameType)
    {
        if (winnerBar == null) return;
        // The localized template receives nickname, chip amount and game name as format arguments
        // 0, 1 and 2.
        string str = string.Format(LanguagePack.GetMultiLingualText("BROADCAST_MESSAGE_ROLLINGWIN"), name, chip, GetCaratGameName(gameType));
        _newWinnerList.Add(str);
        this.StartBroadCasting();
    }

    #region [Chat]

    public void OnChangeBadgeEvent(string oppositeId, string oppositeNick, int badgeCount, int badgeTotalCount)
    {
        if (newPrivateMessage != null)
        {
            // Badge is visible only while the total unread count is non-zero.
            newPrivateMessage.SetActive(badgeTotalCount != 0);
            this.newPrivateMessageCount.text = badgeTotalCount.ToString();
        }
    }

    /// <summary>
    /// 문자열 길이 바이트로 계산
    /// </summary>
    /// <param name="nickName"></param>
    /// <param name="message"></param>
    /// <param name="maxLen"></param>
    /// <returns></returns>
    private string CalcStringWithLengthOfByte(string nickName, string message, int maxLen)
    {
        string str = string.Empty;

        //닉네임 길이 계산 및 String 추출
        int nByte = 0;
        string temp = string.Empty;
        nickName += " : ";
        for (int i = 0; i < nickName.Length; i++)
        {
            temp = nickName.Substring(i, 1);
            // The cap at 2 makes a three-byte character count the same as a two-byte one.
            nByte += Mathf.Min(Encoding.UTF8.GetByteCount(temp), 2); 
        }
        str = "<color=#efcc06>" + nickName + "</color>";

        //닉네임 길이로 인해 메시지를 표기할 공간이 없을 경우
        if (nByte >= maxLen)
        {
            str += "<color=#ffffff>...</color>";
            return str;
        }

        //메시지 길이 계산 및 String 추출
        string strMessage = string.Empty;
        for (int i = 0; i < message.Length; i++)
        {
            temp = message.Substring(i, 1);
            strMessage += temp;
            nByte += Mathf.Min(Encoding.UTF8.GetByteCount(temp), 2);

            // The character that pushed the count over the limit is removed before the ellipsis is
            // added.
            if (nByte > maxLen)
            {
                strMessage = strMessage.Substring(0, strMessage.Length-1);
                strMessage += "...";
                break;
            }
        }
        str = str + "<color=#ffffff>" + strMessage + "</color>";

        return str;
    }

    public void OnLobbyChat(string senderID, string sender, string message)
    {
        if (this.chatBar == null) return;
        // Chat arriving while a notice or winner bar is visible is discarded, not queued.
        if (this.noticeBar.gameObject.activeSelf 
            || this.winnerBar.gameObject.activeSelf) return;

        // Beyond 50 queued lines, new chat is dropped.
        if (_newChatList.Count > 50) return;
        
        // The full-format line is queued, while the shortened form is computed separately for
        // nextChatText.
        string str = "<color=#efcc06>" + sender + "</color> : <color=#ffffff>" + message + "</color>";
        _simpleChat = CalcStringWithLengthOfByte(sender, message, 30);
        _newChatList.Add(str);
        this.StartBroadCasting();
    }

    #endregion [Chat]


    /// <summary>
    /// StopAllCoroutines also stops the Play coroutine currently running, so its OnEndBroadCasting
    /// is never reached; callers start the next item themselves.
    /// </summary>
    private void Clear()
    {
        this.StopAllCoroutines();
        isPlayingChat = false;
        if (this.tweener != null) tweener.Kill();
        this.HideAllBars();
    }

    private void HideAllBars()
    {
        if (this.chatBar != null)
        {
            this.chatBar.gameObject.SetActive(false);
        }

        if (this.winnerBar != null)
        {
            this.winnerBar.gameObject.SetActive(false);
        }

        if (this.noticeBar != null)
        {
            this.noticeBar.gameObject.SetActive(false);
        }
    }

    private void StartBroadCasting()
    {
        //노티스바
        if (_newNoticeList.Count != 0)
        {
            // A new notice preempts anything playing, including an earlier notice, which is
            // stopped midway and not queued again.
            this.Clear();
            StartCoroutine("PlayNotice", _newNoticeList[0]);
            _newNoticeList.RemoveAt(0);
            return;
        }

        //캐롯게임 당첨 브로드캐스팅
        if (_newWinnerList.Count != 0 )
        {
            //노티스바가 실행 중이면 캐롯게임 당첨 브로드캐스팅을 하지 않고 기다림
            if (this.noticeBar.gameObject.activeSelf || this.winnerBar.gameObject.activeSelf) return;

            // Reached only when both bars are hidden, so the clear only interrupts chat.
            this.Clear();
            StartCoroutine("PlayCaratGameWinner", _newWinnerList[0]);
            _newWinnerList.RemoveAt(0);
            return;
        }

        if (_newChatList.Count != 0)
        {
            // A chat roll in progress finishes first; its own OnEndBroadCasting picks up the next
            // line.
            if (isPlayingChat)
                return;

            if (this.chatBar == null
            || this.noticeBar.gameObject.activeSelf
            || this.winnerBar.gameObject.activeSelf)
            {
                return;
            }

            this.Clear();
            StartCoroutine("PlayChat", _newChatList[0]);
            _newChatList.RemoveAt(0);
            return;
        }
    }

    /// <summary>
    /// Restores the chat strip as the idle display and then starts whatever is queued next.
    /// </summary>
    private void OnEndBroadCasting()
    {
        if (this.chatBar != null)
        {
            this.chatBar.gameObject.SetActive(true);
        }

        StartBroadCasting();
    }

    /// <summary>
    /// 노티스 재생
    /// </summary>
    /// <param name="notice"></param>
    /// <returns></returns>
    private IEnumerator PlayNotice(string notice)
    {
        //노티스 재생 의미는 채팅을 끊는다는 것
        _newChatList.Clear();
        this.noticeBar.gameObject.SetActive(true);
        this.noticeText.text = notice;

        // For a 400 px text on a 600 px bar, the distance is 700 px, which is 8.75 s per pass at
        // sideRollingSpeed 1.
        float distance = noticeText.preferredWidth + noticeBar.rect.width / 2f;

        DebugLog.Print("PlayNotice : " + this.noticeText.text + ", move : " + noticeText.preferredWidth + "+" + noticeBar.rect.width);
        // Waits until all noticeRepeat passes have finished before hiding the bar.
        yield return StartCoroutine(SideRollingText(noticeText, Vector3.zero, distance, noticeRepeat));
        
        this.noticeBar.gameObject.SetActive(false);
        this.OnEndBroadCasting();
    }

    private IEnumerator PlayCaratGameWinner(string winner)
    {
        if (this.winnerBar != null)
        {
            //위너바 재생 의미는 채팅을 끊는다는 것
            _newChatList.Clear();

            //위너바 재생
            winnerBar.gameObject.SetActive(true);
            // The text and the bar background are hidden, so only the win effect is visible during
            // its display time.
            winnerText.gameObject.SetActive(false);
            Image image = winnerBar.GetComponent<Image>();
            image.enabled = false;

            //당첨 이펙트 연출
            if (winnerEffect != null)
            {
                winnerEffect.transform.localScale = Vector3.one;
                winnerEffect.SetActive(true);
                winnerEffectText.gameObject.SetActive(true);
                winnerEffectText.text = winner; 
                yield return new WaitForSeconds(winnerEffectTime);

                // Shrinks the effect to zero over 0.2 s, and the following wait matches that
                // duration.
                winnerEffect.transform.DOScale(Vector3.zero, 0.2f);
                yield return new WaitForSeconds(0.2f);
                winnerEffectText.gameObject.SetActive(false);
                winnerEffect.SetActive(false);
            }

            image.enabled = true;

            winnerText.gameObject.SetActive(true);
            winnerText.text = winner;

            float distance = winnerText.preferredWidth + winnerBar.rect.width / 2f;

            DebugLog.Print("PlayCaratGameWinner : " + this.winnerText.text + ", move : " + this.winnerText.preferredWidth + "+" + this.winnerBar.rect.width);
            // Unlike the notice, the winner text starts offset on x by the bar's sizeDelta width
            // instead of at zero.
            yield return StartCoroutine(SideRollingText(winnerText, new Vector3(winnerBar.GetComponent<RectTransform>().sizeDelta.x, 0, 0), distance, winnerRepeat));

            winnerBar.gameObject.SetActive(false);
            this.OnEndBroadCasting();
        }
        
        yield break;
    }

    private IEnumerator PlayChat(string chat)
    {
        if (this.chatBar == null)
            yield break;

        isPlayingChat = true;

        this.chatBar.gameObject.SetActive(true);

        //이전 채팅
        currentChatText.text = currentChat;
        //현재 채팅
        nextChatText.text = _simpleChat;
        //이전채팅에 현재 채팅 할당
        currentChat = chat;

        // Tweens currentChatText upward by the height of nextChatText's rect, then holds for
        // chatPlayMin.
        yield return StartCoroutine(UpdownRollingText(currentChatText, Vector3.zero, nextChatText.rectTransform.rect.height));
        yield return new WaitForSeconds(chatPlayMin);

        isPlayingChat = false;

        this.OnEndBroadCasting();
    }

    private IEnumerator SideRollingText(Text text, Vector3 startPos, float distance, int repeatCount)
    {
        // Duration is distance divided by 80, scaled by sideRollingSpeed, for example 700 px × 1
        // gives 8.75 s.
        float delay = (distance / 80) * this.sideRollingSpeed;
        int count = 0;

        while (count < repeatCount)
        {
            // Reset before each pass so every repeat scrolls from the same start.
            text.rectTransform.anchoredPosition = startPos;
            // Each pass replaces the stored tweener, so Clear only kills the latest pass.
            tweener = text.transform.DOLocalMoveX(-distance, delay);
            tweener.SetEase(Ease.Linear);
            yield return new WaitForSeconds(delay);
            count++;
        }

        //끝날때 시작점으로 돌려주어야 애니메이션이 안꼬임
        text.rectTransform.anchoredPosition = startPos;
    }

    private IEnumerator UpdownRollingText(Text text, Vector3 startPos, float distance)
    {
        //올라가기 시작

        text.rectTransform.anchoredPosition = startPos;
        // Target y is absolute, so the text ends at distance regardless of where it started.
        tweener = text.transform.DOLocalMoveY(distance, this.updownRollingSpeed);

        yield return new WaitForSeconds(this.updownRollingSpeed);

        yield break;
    }

    /// <summary>
    /// Maps game subtype codes to localized names; 20 and 40 share one label, and any unlisted code
    /// gets the generic title.
    /// </summary>
    private string GetCaratGameName(ushort type)
    {
        string str = string.Empty;

        switch (type)
        {
            //슬롯
            case 1: str = LanguagePack.GetMultiLingualText("GACHA_BROADCAST_SLOT"); break;
            //휠
            case 2: str = LanguagePack.GetMultiLingualText("GACHA_BROADCAST_WHEEL"); break;
            //카드
            case 3: str = LanguagePack.GetMultiLingualText("GACHA_BROADCAST_CARD"); break;
            //돌림판
            case 10: str = LanguagePack.GetMultiLingualText("CARAT_LOBBY_WHEEL_MB"); break;
            //캐롯매치
            case 20:
            case 40:
                str = LanguagePack.GetMultiLingualText("CARAT_LOBBY_MATCH_MB"); break;
            //캐롯로또
            case 30: str = LanguagePack.GetMultiLingualText("CARAT_LOBBY_LOTTO_MB"); break;
            //그 외
            default: str = LanguagePack.GetMultiLingualText("CARAT_LOBBY_TITLE"); break;
        }

        return str;
    }

    #region [OnClick]

    public void OnClickBroadCasting()
    {
        // When this flag is set, clicking the bar does nothing.
        if (GlobalData.HideChannelChat)
        {
            return;
        }
        PopupManager.instance.OpenPopup(PopupType.ChannelChatPopup);    
    }
    #endregion [OnClick]
}
