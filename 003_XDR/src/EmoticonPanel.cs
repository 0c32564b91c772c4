/*
 * Keeps the button of the centred scroll page disabled and all other page buttons enabled, with
 * page 0 disabled at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmoticonPanel : MonoBehaviour {
  [SerializeField]
  private SnapScrollRect _snapScrollRect;
  public Button[] _pageButton;


  void Start() {
    _pageButton[0].interactable = false;
    _snapScrollRect.OnItemCentered += OnItemCentered;
  }

	/// <summary>
	/// pageIndex must be a valid index into _pageButton.
	/// </summary>
	public void OnItemCentered(int pageIndex) {
		foreach(Button b in _pageButton) {
			b.interactable = true;
		}
		_pageButton[pageIndex].interactable = false;
	}
	
	
}
