/*
 * Lobby message popup with one or two buttons. Each Set method fills in the text and stores the
 * right button action. The two-button variants also store a left action, then recolor and shift
 * the buttons through SetTwoButton. Either click plays a press sound, closes the popup (which
 * resets it to the centered one-button layout) and then runs its stored action. The Set methods do
 * not activate the popup itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyErrorPopup : MonoBehaviour
{
    [SerializeField]
    protected Text _errorText;

    [SerializeField]
    protected Text _errorCode;

    [SerializeField]
    protected Text _buttonText;

    [SerializeField]
    protected Text _leftButtonText;

    [SerializeField]
    protected Button _button;

    [SerializeField]
    protected Button _leftButton;

    protected System.Action _action;

    protected System.Action _leftButtonAction;

    /// <summary>
    /// Rows follow the ColorGrey, ColorGreen and ColorYellow indexes; SetTwoButton reads the four
    /// columns as normal, highlighted, pressed and disabled colors.
    /// </summary>
    public static Color[,] buttonColors =
        {{ new Color((float)(79  / 255f), (float)(79  / 255f), (float)(79  / 255f)), new Color((float)(86  / 255f), (float)(86  / 255f), (float)(86  / 255f)), new Color((float)(64  / 255f), (float)(64  / 255f), (float)(64  / 255f)), new Color((float)(79  / 255f), (float)(79  / 255f), (float)(79  / 255f), 0.6078432f) },
         { new Color((float)(0   / 255f), (float)(176 / 255f), (float)(7  / 255f)), new Color((float)(0   / 255f), (float)(197 / 255f), (float)(8  / 255f)), new Color((float)(0   / 255f), (float)(146 / 255f), (float)(6  / 255f)), new Color((float)(0   / 255f), (float)(176 / 255f), (float)(7   / 255f), 0.6078432f) },
         { new Color((float)(255 / 255f), (float)(217 / 255f), (float)(0  / 255f)), new Color((float)(255 / 255f), (float)(228 / 255f), (float)(71 / 255f)), new Color((float)(197 / 255f), (float)(168 / 255f), (float)(0  / 255f)), new Color((float)(255 / 255f), (float)(217 / 255f), (float)(0   / 255f), 0.6078432f) }
        };

    private const int ColorGrey = 0;
    private const int ColorGreen = 1;
    private const int ColorYellow = 2;

    /// <summary>
    /// Inspector arrays of four colors each, which GetButtonColor returns in place of the static
    /// table for the matching index.
    /// </summary>
    [SerializeField]
    protected Color[] leftButtonColorGrey = new Color[4];

    [SerializeField]
    protected Color[] leftButtonColorGreen = new Color[4];

    [SerializeField]
    protected Color[] leftButtonColorYellow = new Color[4];

    protected Color GetButtonColor(int index, int type)
    {
        // The table lookup runs first, so an index outside 0 to 2 or a type outside 0 to 3 throws
        // IndexOutOfRangeException before the switch is reached.
        Color resultColor = buttonColors[index, type];

        switch (index)
        {
            case ColorGrey:
                resultColor = leftButtonColorGrey[type];
                break;
            case ColorGreen:
                resultColor = leftButtonColorGreen[type];
                break;
            case ColorYellow:
                resultColor = leftButtonColorYellow[type];
                break;
            default:
                break;
        }

        return resultColor;
    }

    public void SetErrorPopup(string msg, string btnText, int errorCode, System.Action action = null)
    {
        _leftButton.gameObject.SetActive(false);

        _errorText.text = msg;

        // Only an exactly empty string hides the button; null does not match, so the button stays
        // shown.
        if (btnText == string.Empty)
        {
            _button.gameObject.SetActive(false);
        }
        else
        {
            _button.gameObject.SetActive(true);
            _buttonText.text = btnText;
        }

        if (errorCode == 0)
        {
            _errorCode.gameObject.SetActive(false);
        }
        else
        {
            _errorCode.gameObject.SetActive(true);
            // The code is shown in hex, so 255 appears as CODE : 0xFF.
            _errorCode.text = "CODE : 0x" + errorCode.ToString("X");
        }
        _action = action;
    }

    public void SetConfirmPopup(string msg, string btnText, int errorCode, System.Action action = null)
    {
        // Set before SetErrorPopup, which never touches this text.
        _leftButtonText.text = LanguagePack.GetMultiLingualText("POP_SETTING_LANGUAGE_CANCEL");
        SetErrorPopup(msg, btnText, errorCode, action);
        _leftButtonAction = null;
        // Must come after SetErrorPopup, which hides the left button; this call shows both buttons
        // again, even when btnText was empty.
        SetTwoButton(ColorGrey);
    }

    public void SetTwoButtonErrorPopup(string msg, string leftButtonText, string rightButtonText, System.Action leftButtonAction = null, System.Action rightButtonAction = null)
    {
        SetTwoButton(ColorGrey);

        _errorText.text = msg;
        // The two-button form never shows an error code, and it sets both button texts without
        // hiding empty ones.
        _errorCode.gameObject.SetActive(false);
        _buttonText.text = rightButtonText;
        _leftButtonText.text = leftButtonText;
        _action = rightButtonAction;
        _leftButtonAction = leftButtonAction;
    } 

    void SetTwoButton(int leftButtonColorIndex)
    {
        _button.gameObject.SetActive(true);
        _leftButton.gameObject.SetActive(true);

        ColorBlock leftButtonColorBlock = _leftButton.colors;
        leftButtonColorBlock.normalColor = GetButtonColor(leftButtonColorIndex, 0);
        leftButtonColorBlock.highlightedColor = GetButtonColor(leftButtonColorIndex, 1);
        leftButtonColorBlock.pressedColor = GetButtonColor(leftButtonColorIndex, 2);
        leftButtonColorBlock.disabledColor = GetButtonColor(leftButtonColorIndex, 3);

        _leftButton.colors = leftButtonColorBlock;

        Vector3 buttonPosition = _button.transform.localPosition;
        // Moves the right button to x 140 to make room for the left one; SetOneButton puts it back
        // at 0.
        buttonPosition.x = 140f;
        _button.transform.localPosition = buttonPosition;
    } 

    void SetOneButton()
    {
        _button.gameObject.SetActive(true);
        _leftButton.gameObject.SetActive(false);

        Vector3 buttonPosition = _button.transform.localPosition;
        buttonPosition.x = 0;
        _button.transform.localPosition = buttonPosition;
    }

	public void OnClickOK()
	{
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        // Closing before running the action means an action that reopens this popup is not hidden
        // again afterward.
        ClosePopup();
        if (_action != null) {
            _action();
        }
	}

    public void OnClickLeftButton()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        ClosePopup();
        if (_leftButtonAction != null) {
            _leftButtonAction();
        }
    }

    void ClosePopup()
    {
        // Resets to the one-button layout so the next SetErrorPopup starts with the right button
        // centered.
        _errorCode.gameObject.SetActive(false);

        SetOneButton();

        gameObject.SetActive(false);
    }

    /// <summary>
    /// A back event does nothing here.
    /// </summary>
    public void OnBack(){}

}
