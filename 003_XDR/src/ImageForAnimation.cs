using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lets an Animation drive a UI Image: the clip animates the SpriteRenderer beside it, and the
/// Image shows the same sprite and colour.
/// </summary>
public class ImageForAnimation : MonoBehaviour
{
	private Image _image;
	private SpriteRenderer _spriteRenderer;

	void Awake()
	{
		_image = GetComponent<Image>();
		_spriteRenderer = GetComponent<SpriteRenderer>();
	}

	void LateUpdate()
	{
		if (_image == null || _spriteRenderer == null)
			return;
		if (_image.sprite != _spriteRenderer.sprite)
			_image.sprite = _spriteRenderer.sprite;
		_image.color = _spriteRenderer.color;
	}
}
