/*
 * Shows a count badge: setting count hides the image and text at zero or below, and shows "99+"
 * for counts above 99.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBadge : MonoBehaviour {
	Image _image;
	[SerializeField] Text _text;

    float _count;

    public float count {
        get {
            return _count;
        }
        set {
            _count = value;

            if (_image == null) {
                // The Image is fetched on the first set, so count must not be set before the
                // component has an Image.
                _image = gameObject.GetComponent<Image>();
            }

			_image.enabled = _count > 0;
            _text.enabled = _count > 0;
            _text.text = _count > 99 ? "99+" : _count.ToString();
        }
    }
}
