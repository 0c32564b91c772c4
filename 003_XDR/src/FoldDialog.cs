/*
 * Check-or-fold dialog. Show stores the two callbacks, then either opens with a short scale-up or,
 * when the _option toggle is on and a choice is stored, runs that choice at once without opening.
 * OnCheck and OnFold run their callback, store the choice if the toggle is on, and hide the
 * dialog. OnCancel hides it and clears a stored choice.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class FoldDialog : MonoBehaviour {
  [SerializeField]
  protected Toggle _option;
  [SerializeField]
  protected FoldOption _selectedMethod;

  private System.Action _checkDel;
  private System.Action _foldDel;

  public FoldOption selectedMethod {
    get { return _selectedMethod; }
    // Setting any choice other than None also turns the toggle on, so the next Show replays that
    // choice.
    set {
      _selectedMethod = value;
      if (value != FoldOption.None)
        _option.isOn = true;
    }
  }

  public bool optionEnabled { get { return _option.isOn; } }

  public void OnCheck() {
    if (_checkDel != null) _checkDel();
    if(optionEnabled)_selectedMethod = FoldOption.OnCheck;
    gameObject.SetActive(false);
  }

  public void OnFold() {
    if(_foldDel!=null)_foldDel();
    if (optionEnabled)_selectedMethod = FoldOption.OnFold;
    gameObject.SetActive(false);
  }

  public void OnCancel() {
    gameObject.SetActive(false);
    if (optionEnabled)_selectedMethod = FoldOption.None;
  }
  void OnBack() {
    OnCancel();
  }

  public void Show(Action checkDel, Action foldDel) {
    _checkDel = checkDel;
    _foldDel = foldDel;

    if (optionEnabled) {
      switch (selectedMethod) {
        case FoldOption.OnCheck: OnCheck(); return;
        case FoldOption.OnFold: OnFold(); return;
      }
    }

    if (!gameObject.activeSelf) {
      gameObject.SetActive(true);
    }
    
    // Resets position and starts at 0.9 scale so every opening grows to full size over 0.2 s.
    transform.localPosition = new Vector3(0f, 105f, -30f);
    transform.localScale = Vector3.one * 0.9f;

    transform.DOScale(Vector3.one, 0.2f);
  }
}
