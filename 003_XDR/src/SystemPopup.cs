/*
 * Builds a Unity UI system popup from positional argument arrays and closes it through either
 * button or the back action. Init fills the title, message, button labels, button callbacks and an
 * error code, and Init2 is a shorter form that only sets up the right button. Each close path
 * re-enables the BoxCollider of the popup registered through SetPrevPopup before the base close
 * runs. A click then invokes the matching stored callback once and clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SystemPopup : PopupBase 
{
	[SerializeField]
	private Text	_titleTxt;
	[SerializeField]
	private Text	_messageTxt;
	[SerializeField]
	private Text	_rightButtonTxt;
    [SerializeField]
    private Text _buttonTxt;
    [SerializeField]
	private Text	_errorCodeTxt;
    [SerializeField]
    private Button _leftButton;

    private Action	_leftButtonAction = null;
	private Action	_rightButtonAction = null;
	
	private GameObject  _prevPopup = null;

    public SystemPopup()
    {
    }

    /// <summary>
    /// Reads args[0] to args[4] as title, message, labels, callbacks and error code. A null slot
    /// leaves that part empty. A string[] for labels also shows the left button, with entry 0 as
    /// the left label and entry 1 as the right label.
    /// </summary>
    public override void Init(params System.Object[] args)
    {		
		_titleTxt.text			= string.Empty;
		_messageTxt.text		= string.Empty;
		_errorCodeTxt.text		= string.Empty;
        _leftButton.gameObject.SetActive(false);

		_leftButtonAction		= null;
		_rightButtonAction		= null;
        
		_prevPopup              = null;
		
		if( args[0] != null )
        {
			_titleTxt.text			= args[0].ToString();
			// Anchors the message to the top when the title is empty and centres it otherwise.
			_messageTxt.alignment	= string.IsNullOrEmpty(_titleTxt.text) == true ? TextAnchor.UpperCenter : TextAnchor.MiddleCenter;
        }

		if( args[1] != null )
        {
			_messageTxt.text = args[1].ToString();
        }
		
		if( args[2] != null )
		{
			if(args[2].GetType().Equals(typeof(string[])) == true)
			{
                _leftButton.gameObject.SetActive(true);

                string[] _textList = args[2] as string[];
				// With a length other than 1 or 2, the left button is still shown but no label is
				// set.
				if( _textList.Length == 1)
				{
					_buttonTxt.text = _textList[0];
				}
				else if(_textList.Length == 2)
				{
					_buttonTxt.text = _textList[0];
					_rightButtonTxt.text = _textList[1];
				}
			}
			else
			{
				_rightButtonTxt.text = args[2].ToString();
			}
		}
		
		if( args[3] != null )
		{
			if(args[3].GetType().Equals(typeof(Action[])) == true)
			{
				Action[] _delegateList = args[3] as Action[];
				if(_delegateList.Length == 1)
				{
					_leftButtonAction = _delegateList[0];
				}
				else if(_delegateList.Length == 2)
				{
					_leftButtonAction = _delegateList[0];
					_rightButtonAction = _delegateList[1];
				}
			}
			else
			{
				// Any non-array value goes through `as Action`, so a value of another type leaves
				// no right action.
				_rightButtonAction = args[3] as Action;
			}
		}
				
		if( args[4] != null )
		{
			// For example, code 255 shows "CODE : 0xFF", while zero or a negative code shows
			// nothing. A non-numeric value makes int.Parse throw.
			int code = int.Parse( args[4].ToString() );
			if( code > 0 )
			{
				_errorCodeTxt.text = string.Format( "CODE : 0x{0}" , code.ToString( "X" ) );	
			}
		}
    }

    /// <summary>
    /// Uses only element 0 of the arrays in args[2] and args[3], for the right button, and leaves
    /// the left button hidden.
    /// </summary>
    public override void Init2(params object[] args)
    {
        _titleTxt.text = string.Empty;
        _messageTxt.text = string.Empty;
        _errorCodeTxt.text = string.Empty;
        _leftButton.gameObject.SetActive(false);

        _leftButtonAction = null;
        _rightButtonAction = null;

        _prevPopup = null;

        if (args[0] != null)
        {
            _titleTxt.text = args[0].ToString();
            _messageTxt.alignment = string.IsNullOrEmpty(_titleTxt.text) == true ? TextAnchor.UpperCenter : TextAnchor.MiddleCenter;
        }

        if (args[1] != null)
        {
            _messageTxt.text = args[1].ToString();
        }

        if (args[2] != null)
        {
            string[] _textList = args[2] as string[];
            _rightButtonTxt.text = _textList[0];
        }

        if (args[3] != null)
        {
            Action[] _delegateList = args[3] as Action[];
            _rightButtonAction = _delegateList[0];
        }        
    }

    public override void Show()
    {
        gameObject.SetActive(true);
    }	
	
	/// <summary>
	/// The back action behaves exactly like the right button.
	/// </summary>
	public override void OnBack() {
		OnClickRight();
	}
	
	public override void OnClose()
    {
        if (_prevPopup != null)
        {
            BoxCollider collider = _prevPopup.GetComponent<BoxCollider>();
            if (collider != null)
            {
                collider.enabled = true;
            }
        }

        _prevPopup = null;        
        base.OnClose();
    }
	
#region Button Event Functions
	public void OnClickOK()
	{
		// Closes first, then runs the callback once and clears it, so a repeated click only
		// closes.
		OnClose();
		if( _leftButtonAction != null )
		{
			_leftButtonAction();
			_leftButtonAction = null;
		}		
	}
	
	public void OnClickRight()
	{
		OnClose();
		
		if( _rightButtonAction != null )
		{
			_rightButtonAction();
			_rightButtonAction = null;
		}
	}
#endregion
	
	/// <summary>
	/// Init and Init2 reset this field, so it must be called after them to take effect on close.
	/// </summary>
	public override void SetPrevPopup (GameObject popupObj)
	{
        _prevPopup = popupObj;
	}
}
