/*
 * Fills a title, chip amount and point amount from positional Init arguments, then shows the
 * popup; an optional callback from Init runs once on close.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PurchaseRewardPopup : PopupBase
{
	[SerializeField]
	private Text _titleTxt;
	[SerializeField]
	private Text _chipTxt;
	[SerializeField]
	private Text _pointTxt;

	private Action _action;

	/// <summary>
	/// args needs at least four entries, and a null entry leaves that field blank.
	/// </summary>
	public override void Init (params object [] args)
	{
		_titleTxt.text 	= string.Empty;
		_chipTxt.text 	= string.Empty;
		_pointTxt.text 	= string.Empty;

		_action 		= null;

		// titleTxt
		if(args[0] != null)
		{
			_titleTxt.text = args[0].ToString();
		}

		// chipTxt
		if(args[1] != null)
		{
			long chipCnt = long.Parse(args[1].ToString());
			// Integer division drops the remainder, so 250050 displays as 2,500.
			_chipTxt.text = (chipCnt / 100).ToString("N0");
		}

		// pointTxt
		if(args[2] != null)
		{
			long pointCnt = long.Parse(args[2].ToString());
			_pointTxt.text = pointCnt.ToString("N0");
			// Points of zero or less hide the text.
			_pointTxt.gameObject.SetActive(pointCnt > 0);
		}

		// action
		if(args[3] != null)
		{
			_action = args[3] as Action;
		}
	}

	public override void Show ()
	{
		gameObject.SetActive(true);
	}

	public override void OnClose()
	{
		base.OnClose();

		if(_action != null)
		{
			_action();
			// Clearing the callback stops a repeated close from calling it again.
			_action = null;
		}
	}
}
