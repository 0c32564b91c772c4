using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 팝업 베이스.
/// </summary>
public class PopupBase : MonoBehaviour
{
    #region protected

    /// <summary>
    /// 처리 대상 유저
    /// </summary>
    protected long _userNo;

    #endregion protected

    #region private

    /// <summary>
    /// 팝업 타입.
    /// </summary>
    public enum TweenType
    {
        None, //트윈을 사용하지 않는다. (즉시 등장한다.)
        Slide, //해당 팝업을 슬라이드로 보여준다. 정확한 좌표는 PopupBase안에 있다.
        Scale,
    }

    /// <summary>
    /// 팝업 타입.
    /// </summary>
    public enum Type
    {
        None, //열고 해당 팝업 기능 이외의 다른 기능은 하지 않는다.
        Toggle, //상단 토글 변경에 따라 하위 Content 내용들을 변경시킨다.
        Event, //최상단에 이벤트 배경과 함께 해당 팝업 안에만 작동되는 이벤트 버튼을 제공한다.
    }

    private const string FINDCHILD_TOGGLE = "Panel-Content/ToggleParent";
    private const string FINDCHILD_TOGGLE_PANEL = "Panel-Content/TogglePanelParent";
    private const string FINDCHILD_EVENT_BUTTON = "Button-Event";

    /// <summary>
    /// Popup을 여는 타입 - Slide / Scale / None
    /// </summary>
    [SerializeField] private TweenType _tweenType;

    /// <summary>
    /// 팝업 유형.
    /// Toggle - 상단에 토글이 제공되며 해당 토글에 맞는 컨텐츠 패널로 토글에 연결된 패널 유형을 활성화 처리한다.
    /// Event - 상단 백그라운드에 이벤트 영역을 제공하며 해당 이벤트 영역 터치시 이벤트를 지정할 수 있다.
    /// </summary>
    [SerializeField] private Type _type;

    /// <summary>
    /// 닫기 버튼.
    /// </summary>
    [SerializeField] private Button _closeBtn;

    /// <summary>
    /// 팝업 오픈시 필요한 SoundTag
    /// </summary>
    [SerializeField] protected SoundTag _openSound = SoundTag.None;

    /// <summary>
    /// 팝업 닫기시 필요한 SoundTag 
    /// </summary>
    [SerializeField] protected SoundTag _closeSound = SoundTag.btn_lobby_common_btn_press;

    /// <summary>
    /// 팝업 닫기시 CloseSound를 무시할 수 있는지 체크
    /// </summary>
    protected bool _isPlayCloseSound = true;

    /// <summary>
    /// Popup canvas.
    /// </summary>
    private Canvas _canvas;

    /// <summary>
    /// UI initialized.
    /// </summary>
    private bool _isInitUI = false;

    #region Set Toggle

    /// <summary>
    /// 팝업에 존재하는 토글 리스트.
    /// </summary>
    protected System.Collections.Generic.List<Toggle> _toggleList = new System.Collections.Generic.List<Toggle>();

    /// <summary>
    /// 토글 부모 Transform
    /// </summary>
    private Transform _toggleParent;

    /// <summary>
    /// 토글에 연결된 패널 부모 Transform
    /// </summary>
    private Transform _togglePanelParent;

    /// <summary>
    /// 토글에 연결된 패널 리스트
    /// </summary>
    protected System.Collections.Generic.List<Transform> _togglePanelList = new System.Collections.Generic.List<Transform>();

    /// <summary>
    /// 선택된 토글.
    /// </summary>
    private ToggleGroup _toggleGroup;

    /// <summary>
    /// 선택된 토글 인덱스.
    /// </summary>
    protected int _selectedToggleIndex = -1;

    #endregion

    #region Set Event

    /// <summary>
    /// 이벤트에 사용할 백그라운드 이미지 텍스쳐.
    /// </summary>
    protected RawImage _eventBgRawImage;

    /// <summary>
    /// 이벤트 버튼.
    /// </summary>
    protected Button _eventBtn;

    #endregion

    /// <summary>
    /// Set by NotifyPurchase and reset to false by every OnClose, so it only reports a purchase
    /// made while the popup is currently open.
    /// </summary>
    private bool _isPurchase = false;

    #endregion private

    /// <summary>
    /// Resolved lazily and cached; the search includes inactive children, so it works before the
    /// popup is first shown.
    /// </summary>
    public Canvas Canvas
    {
        get
        {
            if (_canvas == null)
            {
                _canvas = gameObject.GetComponentInChildren<Canvas>(true);
            }
            return _canvas;
        }
    }

    public bool IsPlayCloseSound
    {
        get
        {
            return _isPlayCloseSound;
        }
        set
        {
            _isPlayCloseSound = value;
        }
    }

    /// <summary>
    /// When given, args[0] is parsed as the user number through ToString, so any value whose text
    /// is a valid long works; a non-numeric value throws.
    /// </summary>
    public virtual void Init(params object[] args)
    {
        if (args.Length > 0)
        {
            _userNo = long.Parse(args[0].ToString());
        }
    }

    /// <summary>
    /// 팝업이 여러개일때 Init을 2번 해야할 경우
    /// </summary>
    public virtual void Init2(params object[] args)
    {
        if (args.Length > 0)
        {
            _userNo = long.Parse(args[0].ToString());
        }
    }

    /// <summary>
    /// UI init.
    /// </summary>
    public void InitUI()
    {
        // Guards against adding the close and event listeners twice when Show or SelectToggle runs
        // again.
        if (_isInitUI)
            return;

        if (_closeBtn != null)
            _closeBtn.onClick.AddListener(OnClose);

        switch (_type)
        {
            case Type.Toggle:
                SetToggle();
                break;
            case Type.Event:
                SetEvent();
                break;
        }

        _isInitUI = true;
    }

    #region Set Toggle

    /// <summary>
    /// 토글 옵션 설정.
    /// </summary>
    private void SetToggle()
    {
        // Both paths must exist under the canvas, or the child loop below throws.
        _toggleParent = Canvas.transform.Find(FINDCHILD_TOGGLE);
        _togglePanelParent = Canvas.transform.Find(FINDCHILD_TOGGLE_PANEL);

        // Toggles and panels are paired by child index, so the panel parent needs at least as many
        // children as the toggle parent.
        if (_toggleList.Count <= 0)
        {
            for (int i = 0; i < _toggleParent.childCount; i++)
            {
                Toggle toggle = _toggleParent.GetChild(i).GetComponent<Toggle>();
                toggle.onValueChanged.AddListener(OnChangeToggle);
                _toggleList.Add(toggle);

                Transform panel = _togglePanelParent.GetChild(i);
                _togglePanelList.Add(panel);
            }
            // Assumes at least one toggle; the group being non-null is what later lets OnClose
            // reset the selection.
            _toggleGroup = _toggleList[0].group;
        }
    }

    /// <summary>
    /// 토글 변경시 처리.
    /// </summary>
    public virtual void OnChangeToggle(bool inOn)
    {
        if (inOn)
        {
            Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

            // Fires on every toggle turned on; the index is taken from whichever toggle is now on,
            // not from the sender.
            int index = _toggleList.FindIndex(x => x.isOn == true);

            // Reselecting the current tab does nothing, which also keeps the sound from restarting
            // panel work.
            if (index == _selectedToggleIndex)
                return;

            int prevIndex = _selectedToggleIndex;
            _selectedToggleIndex = index;

            // The active toggle is made non-interactable so it cannot be switched off by tapping
            // it again.
            _toggleList[index].interactable = false;
            _togglePanelList[index].gameObject.SetActive(true);

            if (prevIndex >= 0)
            {
                _toggleList[prevIndex].interactable = true;
                _togglePanelList[prevIndex].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 토글 설정 제거.
    /// </summary>
    private void OnDestroyToggle()
    {
        for (int i = 0; i < _toggleList.Count; i++)
        {
            _toggleList[i].onValueChanged.RemoveListener(OnChangeToggle);
        }
        _toggleList.Clear();
        _togglePanelList.Clear();
    }

    /// <summary>
    /// 특정 토글을 강제로 선택한다.
    /// </summary>
    /// <param name="index">토글 인덱스.</param>
    public void SelectToggle(int index)
    {
        if (!_isInitUI)
        {
            InitUI();
        }

        // Setting isOn raises onValueChanged, so the panel switch happens in OnChangeToggle.
        _toggleList[index].isOn = true;
    }

    #endregion

    #region Set Event

    /// <summary>
    /// 이벤트 설정.
    /// </summary>
    private void SetEvent()
    {
        Transform eventButtonTran = Canvas.transform.Find(FINDCHILD_EVENT_BUTTON);
        _eventBgRawImage = eventButtonTran.GetComponent<RawImage>();
        _eventBtn = eventButtonTran.GetComponent<Button>();

        _eventBtn.onClick.AddListener(OnClickEvent);
    }

    /// <summary>
    /// 이벤트 설정 제거.
    /// </summary>
    private void OnDestroyEvent()
    {
        _eventBtn.onClick.RemoveListener(OnClickEvent);
        _eventBgRawImage.texture = null;

        _eventBgRawImage = null;
        _eventBtn = null;
    }

    /// <summary>
    /// 이벤트 클릭시 처리.
    /// </summary>
    public virtual void OnClickEvent() { }

    #endregion

    /// <summary>
    /// 팝업 기본 셋팅
    /// </summary>
    private void SetDefault()
    {

    }

    /// <summary>
    /// 팝업을 연다
    /// </summary>
    public virtual void Show()
    {
        // The blocker is placed and the sorting order taken before activation, so the popup never
        // draws a frame under other popups.
        PopupBlocker.Show(this);
        SetSortingOrder();
        ShowTween();
        gameObject.SetActive(true);

        if (_openSound != SoundTag.None)
        {
            Speaker.instance.Play(_openSound);
        }

        if (!_isInitUI)
        {
            InitUI();
        }
    }

    /// <summary>
    /// 팝업 열기 트윈.
    /// </summary>
    private void ShowTween()
    {
        switch (_tweenType)
        {
            case TweenType.Slide:
                // Slides up from y = -721 to 0 over half a second; x and z are forced to 0,
                // overriding the z of -80 set by PopupBlocker.Show.
                DOTween.To(
                    (float f) =>
                    {
                        transform.localPosition = new Vector3(0f, f, 0f);
                    },
                    -721.0f,
                    0.0f,
                    0.5f
                );
                break;

            case TweenType.Scale:
                // Grows from 0.1 to full size over 0.5 s with an overshoot at the end.
                DOTween.To(
                    (float f) =>
                    {
                        transform.localScale = new Vector3(f, f, f);
                    },
                    0.1f,
                    1.0f,
                    0.5f
                ).SetEase(Ease.OutBack);
                break;
        }
    }

    /// <summary>
    /// 팝업을 닫는다
    /// </summary>
    public virtual void OnClose()
    {
        if (_closeSound != SoundTag.None)
        {
            Speaker.instance.Play(_closeSound);
        }

        // The purchase flag is cleared before the manager is told about the close.
        NotifyPurchase(false);
        PopupBlocker.Hide(this);
        gameObject.SetActive(false);
        PopupManager.instance.OnClosePopup();

        // 선택된 토글이 있을때만 처리
        if (_toggleGroup != null)
        {
            // If no tab was ever selected the index is -1 and indexing throws; the exception is
            // only logged, so closing still completes.
            try
            {
                _toggleList[_selectedToggleIndex].isOn = false;
                _toggleList[_selectedToggleIndex].interactable = true;
                _togglePanelList[_selectedToggleIndex].gameObject.SetActive(false);
                _selectedToggleIndex = -1;
            }
            catch (System.Exception e)
            {
                DebugLog.Print(e);
            }
        }
    }

    /// <summary>
    /// 백버튼으로 팝업을 닫는다.
    /// </summary>
    public virtual void OnBack()
    {
        OnClose();
    }

    /// <summary>
    /// 메시지 처리.
    /// </summary>
    public virtual void Dispatch(XDR.IMessage message)
    {
        if (_type == Type.Toggle)
        {
            // 선택된 토글이 없을 경우
            if (_selectedToggleIndex < 0)
            {
                return;
            }

            // 선택된 토글이 있을 경우
            _togglePanelList[_selectedToggleIndex].SendMessage(message.GetName(), message, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// 자기 이전 팝업을 셋한다. 필요한 경우 각 팝업에서 오버라이딩 해줘서 이전 팝업 오픈시 뒤로가기 처리를 할 수 있도록 한다.
    /// </summary>
    public virtual void SetPrevPopup(GameObject popupObj)
    {
        // 이전 팝업 처리가 필요한 경우 virtual로 상속받아 구현 처리해준다.
    }

    /// <summary>
    /// 팝업 내에서 결제가 발생하였는지 상태 설정
    /// </summary>
    public void NotifyPurchase(bool isPurchase = true)
    {
        _isPurchase = isPurchase;
    }

    /// <summary>
    /// 팝업 내에서 결제가 발생하였는지 알려준다.
    /// </summary>
    public bool IsPurchase()
    {
        return _isPurchase;
    }

    /// <summary>
    /// 팝업 쿨타임 등록
    ///   - 등록 시점부터 쿨타임이 지속될 시간을 UTC Ticks를 변수로 전달한다.
    /// </summary>
    /// <param name="coolTimeTicks">System.DateTime.UTCNow기준에서 설정 되는 팝업 쿨타임</param>
    public void RegisterCoolTime(long coolTimeTicks = 0, string name = "")
    {
        // 쿨 타임 미 등록의 경우 1일 쿨타임을 기본으로 등록한다.
        coolTimeTicks = (coolTimeTicks == 0) ? System.DateTime.UtcNow.AddDays(1).Ticks : coolTimeTicks;

        // name이 없을 경우 팝업명으로 등록
        name = string.IsNullOrEmpty(name) ? this.gameObject.name : name;

        // The key combines the popup name and the current user, so cooldowns are separate for each
        // player on the device.
        var key = string.Format("{0}.{1}.{2}", "PopupCoolTimeTicks", name, GlobalData.UserNo);
        PlayerPrefs.SetString(key, coolTimeTicks.ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 쿨타임을 체크
    ///   - true = 쿨 타임에 걸리지 않음
    ///   - false = 쿨 타임 상태
    /// </summary>
    public bool CheckCoolTime(string name = "")
    {
        // name이 없을 경우 팝업명으로 체크
        name = string.IsNullOrEmpty(name) ? this.gameObject.name : name;

        var key = string.Format("{0}.{1}.{2}", "PopupCoolTimeTicks", name, GlobalData.UserNo);
        // Throws if the stored text is not a number. A missing key reads as 0, which means no
        // cooldown.
        var coolTime = System.Convert.ToInt64(PlayerPrefs.GetString(key, "0"));

        if (coolTime == 0)
            return true;
        else if (coolTime > System.DateTime.UtcNow.Ticks)
            return false;

        return true;
    }

    /// <summary>
    /// 접속 가능한 유저인지 체크하는 용도. 기본 ture를 return. 필요한 경우 override해서 사용
    /// </summary>
    public virtual bool IsAvailable()
    {
        return true;
    }

    /// <summary>
    /// SetSortingOrder Blocker와 관련된 모든 Popup Canvas에.
    /// </summary>
    private void SetSortingOrder()
    {
        if (Canvas != null)
        {
            // Reading SortingOrder advances the shared counter by 3, so all nested canvases and
            // particles share a value above the popup canvas.
            int order = PopupBlocker.SortingOrder;

            Canvas[] canvases = Canvas.GetComponentsInChildren<Canvas>(true);
            for (int i = 0; i < canvases.Length; i++)
            {
                // The root canvas is skipped; PopupBlocker.Show already gave it its own order.
                if (Canvas == canvases[i])
                {
                    continue;
                }
                canvases[i].sortingOrder = order;
            }

			// Particle system Renderer도 SortingOrder를 조정한다.
			ParticleSystemRenderer[] psr = Canvas.GetComponentsInChildren<ParticleSystemRenderer>(true);
			for (int i = 0; i < psr.Length; i++)
			{
				psr[i].sortingOrder = order;
			}
        }
    }
}
