/*
 * Filters raycasts on this Image by the alpha of the sprite pixel under the pointer, so clicks on
 * transparent parts of the sprite pass through to whatever lies behind. IsRaycastLocationValid
 * converts the screen point into the rect's local space and maps it to a texel of the sprite's
 * texture rect, using a method that depends on the Image type.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Simple alpha mask using a sprite.
/// It will invalidate clicks outside of the sprite
/// </summary>
[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Image))]
public class RaycastMask : MonoBehaviour, ICanvasRaycastFilter
{
	#region PRIVATE_MEMBER_VARIABLES

	private Image _image;
	private Sprite _sprite;

	#endregion // PRIVATE_MEMBER_VARIABLES



	// METHODS

	private void Start()
	{
		_image = GetComponent<Image>();
	}

	/// <summary>
	/// 유효한 입력 포인터인지 판별하는데 사용됩니다
	/// sp : Screen position(SCREEN coordination system)
	/// </summary>
	public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
	{
		if (_image == null)
		{
			return false;
		}

		/*
		Sprite 및 Type 설정 값에 들어 있는 Mask 형태 그래픽 값을 사용 및 선택된다
		*/
		_sprite = _image.sprite;
		RectTransform t = (RectTransform)transform;
		Vector2 local;
		RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform, sp, eventCamera, out local);

		// Shifts the pivot-relative point so (0,0) is the rect's bottom-left corner; with width
		// 200 and pivot x 0.5, local x -50 becomes 50.
		Vector2 vTemp = new Vector2(local.x + t.pivot.x * t.rect.width, local.y + t.pivot.y * t.rect.height);

		Rect rSprite = _sprite.textureRect;
		Rect rTrans = t.rect;

		int nXpos = 0;
		int nYpos = 0;

		switch (_image.type)
		{
		//sliced
		case Image.Type.Sliced:
			{
				Vector4 vBorder = _sprite.border;
				if (vTemp.x < vBorder.x)
				{
					nXpos = Mathf.FloorToInt(rSprite.x + vTemp.x);
				}
				else if (vTemp.x > rTrans.width - vBorder.z)
				{
					nXpos = Mathf.FloorToInt((rSprite.x + rSprite.width) - (rTrans.width - vTemp.x));
				}
				else
				{
					// Middle band stretches: with borders 10 and 10, rect width 200 and sprite
					// width 40 at x 0, a point at 105 maps to floor(10 + 95/180*20) = 20; the edge
					// bands above map pixel for pixel.
					nXpos = Mathf.FloorToInt(rSprite.x + vBorder.x + (vTemp.x - vBorder.x) / (rTrans.width - vBorder.x - vBorder.z) * (rSprite.width - vBorder.x - vBorder.z));
				}

				if (vTemp.y < vBorder.y)
				{
					nYpos = Mathf.FloorToInt(rSprite.y + vTemp.y);
				}
				else if (vTemp.y > rTrans.height - vBorder.w)
				{
					nYpos = Mathf.FloorToInt((rSprite.y + rSprite.height) - (rTrans.height - vTemp.y));
				}
				else
				{
					nYpos = Mathf.FloorToInt(rSprite.y + vBorder.y + (vTemp.y - vBorder.y) / (rTrans.height - vBorder.y - vBorder.w) * (rSprite.height - vBorder.y - vBorder.w));
				}
			}
			break;

		//simple
		case Image.Type.Simple:
		// Every other image type uses the plain proportional mapping; with sprite x 10, width 100
		// and rect width 200, a point at 50 samples column 35.
		default:
			{
				nXpos = Mathf.FloorToInt(rSprite.x + rSprite.width * vTemp.x / rTrans.width);
				nYpos = Mathf.FloorToInt(rSprite.y + rSprite.height * vTemp.y / rTrans.height);
			}
			break;
		}

		try
		{
			// GetPixel throws when the texture is not readable; the handler then removes this
			// component, so later raycasts on the Image are no longer filtered.
			Color pixel = _sprite.texture.GetPixel(nXpos, nYpos);
			return pixel.a > 0;
		}
		catch (UnityException ex)
		{
            DebugLog.Error("Mask texture not readable, set your sprite to " + "Texture Type 'Advanced' and check 'Read/Write Enabled', e = " + ex.Message);
			Destroy(this);
			return false;
		}
	}
}
