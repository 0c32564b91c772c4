using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Face-down card of the carat match game; a tap asks the controller to turn it. index is the
/// item shown once turned, -1 while closed.
/// </summary>
public class MatchItemButton : MonoBehaviour
{
	public Button _button;
	public Image _image;
	public MatchItem _matchItem;
	public int index = -1;

	private MatchGameController _controller;

	public Color Color
	{
		get { return _image != null ? _image.color : Color.white; }
		set { if (_image != null) _image.color = value; }
	}

	void Awake()
	{
		if (_button == null)
			_button = GetComponent<Button>();
		if (_image == null)
			_image = GetComponent<Image>();
		if (_button != null)
			_button.onClick.AddListener(OnClick);
	}

	public void SetMatchGameController(MatchGameController controller)
	{
		_controller = controller;
	}

	public bool IsOpened()
	{
		return index >= 0;
	}

	public void OnClick()
	{
		if (_controller != null && !IsOpened())
			_controller.ChangeBtnState(this);
	}
}
