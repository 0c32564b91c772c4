/*
 * A two-state switch stored in a SpriteSetter index, where 1 means on and 0 means off. Each click
 * flips the index, and turnedOn reads or forces it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISwitchButton : MonoBehaviour 
{
	[SerializeField] private Button _button;
	[SerializeField] private Image _image;
	[SerializeField] private SpriteSetter _imageSpriteSetter;

	public Image image { get { return _image; } }

	void Start() 
	{
		if(!_image)
		{
			_image = GetComponent<Image>();
		}

		_button.onClick.AddListener(() =>
		{
			OnValueChanged();
		});
	}

	private void OnValueChanged()
	{
		// Any index other than 0 flips to 0.
		_imageSpriteSetter.Set(_imageSpriteSetter._index==0?1:0);
	}

	public bool turnedOn
    {
        get
        {
			return _imageSpriteSetter._index == 1;
        }
        set
        {
			_imageSpriteSetter.Set(value?1:0);
        }   
	}
}
