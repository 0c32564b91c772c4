/*
 * Shows a blocking reconnect dialog that counts down from 15 seconds while it retries the lobby
 * connection. When the counter reaches 0 and no attempt is in flight, it swaps the timer for a
 * manual reconnect button. OnEnable starts two timers: UpdateTime, which ticks the counter once a
 * second, and TryReconnect, which first runs after 2 seconds. Each failed Ans_JoinLobby schedules
 * another attempt while time remains, and a zero error code closes the popup. Update rewrites the
 * message every frame from the error mode and decides when to show the button. The timers are
 * called by method-name strings, so renaming those methods breaks them silently.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReconnectPopup : PopupBase
{
    public enum ErrorMode
    {
        XLO_ERROR,
        SERVER_ERROR
    }

    public Text _errorText;
    public Text _timeText;
    public Text _errorCode;
    public Button _button;
    public System.Action _action;
    
    bool _isConnecting = false;
    private ErrorMode _errorMode;

    int _RemainCounter = 15;

    /// <summary>
    /// Each time the popup is shown, the counter, timer label and button are reset, because the
    /// component can be enabled again after an earlier countdown.
    /// </summary>
    void OnEnable()
    {
        _isConnecting = false;
        _RemainCounter = 15;
        _timeText.gameObject.SetActive(true);
        _button.gameObject.SetActive(false);
        _errorText.text = LanguagePack.GetMultiLingualText("SYSTEM_CONNECTERROR_DOUBLECONNECT");
        _timeText.text = _RemainCounter.ToString() + LanguagePack.GetMultiLingualText("SYSTEM_CONNECTERROR_SECOND");
        
        InvokeRepeating("UpdateTime", 1.0f, 1.0f);
        Invoke("TryReconnect", 2f);
        
        PopupManager.instance.ShowLoading(false);
        PopupManager.instance.HideAllStaticPopups();
    }

    void OnDisable()
    {
        // Cancels every pending Invoke and InvokeRepeating on this component, so no retry or tick
        // fires while the popup is hidden.
        CancelInvoke();
    }
    
    /// <summary>
    /// The override does nothing, so the back key never dismisses this popup.
    /// </summary>
    public override void OnBack()
    {
        // back키 제거 요청
        return;
    }

    public void SetErrorMode(ErrorMode errorMode)
    {
        _errorMode = errorMode;
    }

    private void TryReconnect()
    {
        _isConnecting = true;
        LobbyNetworkController.ConnectLobby();
    }

    /// <summary>
    /// Error codes are shown in uppercase hex, so 255 appears as "Code : 0xFF". A failure schedules
    /// another attempt 3.3 seconds later, but only while the counter is above 0. Otherwise Update
    /// sees the counter at 0 with _isConnecting false and shows the button.
    /// </summary>
    private void Ans_JoinLobby(int errorCode)
    {
        _isConnecting = false;
        _errorCode.text = "Code : 0x" + errorCode.ToString("X");

        if (errorCode != 0)
        {
            if (0 < _RemainCounter)
            {
                Invoke("TryReconnect", 3.3f);
            }
            return;
        }

        OnClose();
    }

    /// <summary>
    /// Runs once a second. The clamp keeps the label at 0 instead of counting into negative
    /// numbers.
    /// </summary>
    private void UpdateTime()
    {
        _RemainCounter--;
        if (_RemainCounter < 0)
        {
            _RemainCounter = 0;
        }
        _timeText.text = _RemainCounter + LanguagePack.GetMultiLingualText("SYSTEM_CONNECTERROR_SECOND");
    }
    
    /// <summary>
    /// The first branch is overwritten within the same frame whenever the button is hidden, so the
    /// text from the second branch is what shows during the countdown.
    /// </summary>
    void Update()
    {
        if (_errorMode == ErrorMode.XLO_ERROR)
        {
            _errorText.text = LanguagePack.GetMultiLingualText("SYSTEM_CONNECTERROR_NETWORK") + ", n1=," + LobbyNetworkController.GetMemberNo().ToString(); ;
        }
        else
        {
            _errorText.text = LanguagePack.GetMultiLingualText("SYSTEM_CONNECTERROR_DOUBLECONNECT") + ", n2=," + LobbyNetworkController.GetMemberNo().ToString(); ;
        }

        if (false == _button.gameObject.activeSelf)
        {
            if (_errorMode == ErrorMode.XLO_ERROR)
            {
                _errorText.text = LanguagePack.GetMultiLingualText("SYSTEM_CONNECTERROR_NETWORK_RECONNECT") + ", n3=" + LobbyNetworkController.GetMemberNo().ToString();
            }
            else
            {
                _errorText.text = LanguagePack.GetMultiLingualText("SYSTEM_CONNECTERROR_DOUBLECONNECT_RECONNECT") + ", n4=" + LobbyNetworkController.GetMemberNo().ToString();
            }

            // Resetting the counter to 15 and calling CancelInvoke stops both the ticking and any
            // pending retry. Once the button is active, this block no longer runs.
            if (0 == _RemainCounter && _isConnecting == false)
            {
                _RemainCounter = 15;
                CancelInvoke();
                _timeText.gameObject.SetActive(false);
                _button.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Restarts the same cycle as OnEnable, except that the first attempt is scheduled with no
    /// delay.
    /// </summary>
    public void OnClickReconnect()
    {
        _isConnecting = false;
        _RemainCounter = 15;
        _timeText.gameObject.SetActive(true);
        _timeText.text = _RemainCounter.ToString() + LanguagePack.GetMultiLingualText("SYSTEM_CONNECTERROR_SECOND");
        _button.gameObject.SetActive(false);

        InvokeRepeating("UpdateTime", 1.0f, 1.0f);
        Invoke("TryReconnect", 0);
    }
}
