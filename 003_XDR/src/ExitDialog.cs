/*
 * Animated confirm dialog: Show stores the callback and scales in from 0.9, Leave runs that
 * callback without hiding anything, and cancel or back scales out and then deactivates.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;


public class ExitDialog : MonoBehaviour
{   
    [SerializeField]
    protected Text _message1;

    [SerializeField]
    protected Text _message2;

    [SerializeField]
    protected Button _okayButton;

    [SerializeField]
    protected Button _cancelButton;

    protected Action _okayCallback;

    public string message1
    {
        get
        {
            return _message1.text;
        }
        set
        {
            _message1.text = value;
        }
    }

    public string message2
    {
        get
        {
            return _message2.text;
        }
        set
        {
            _message2.text = value;
        }
    }

    public void Show(Action okayCallback)
    {
        _okayCallback = okayCallback;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        transform.localScale = Vector3.one*0.9f;

        transform.DOScale(Vector3.one, 0.2f);
    }

	public void OnLeave()
	{
        // A null callback makes Leave do nothing.
        if (_okayCallback != null)
        {
            _okayCallback();
        }
	}
	
	public void OnCancel()
	{
        // Cancel is ignored until scale x is exactly 1, so a press during the opening or closing
        // tween is dropped.
        if (this.transform.localScale.x != 1f)
        {
            return;
        }
        transform.localScale = Vector3.one;
        transform.DOScale(Vector3.zero, 0.2f).OnComplete(()=> 
        {
            // This is Unity's destroyed-object check, because the object may be destroyed before
            // the tween ends.
            if (this)
            {
                this.gameObject.SetActive(false);
            }
        });
	}

    void OnBack()
    {
        OnCancel();
    }
}
