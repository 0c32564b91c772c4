using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// sprite set스크립트
/// image에 스프라이트를 붙인다.
/// </summary>
public class SpriteSetter : MonoBehaviour
{
	// Sprite index of a chip icon that shows either chips or carats.
	public enum IdxChip { normal, carat }


	#region METHOD

	[SerializeField]
	public Image _targetImage;

	[SerializeField]
	public Sprite[] _sprites;

	public string _spriteName;

	public int _index;

	public void Set( string spriteName)
	{
		// _index ends at the matched sprite's position. With no match, name and index fall back to
		// null and 0, and the image keeps its current sprite.
		_index = 0;
		Sprite targetSprite = null;
		foreach (Sprite sp in _sprites)
		{
			if (sp.name == spriteName)
			{
				targetSprite = sp;
				_spriteName = spriteName;
				break;
			}

			_index++;
		}

		if (targetSprite != null)
		{
			_targetImage.sprite = targetSprite;
		}
		else
		{
			_spriteName = null;                // 기본값을 넣어주어 방어한다.
			_index = 0;
		}
	}

	public void Set( int index )
	{
		// index값이 범위를 벗어나면 기본값을 넣어준다.
		if( index < 0 || index >= _sprites.Length)
		{
			index = 0;
		}

		_targetImage.sprite = _sprites[index];
	}

	public int GetSpritesLength()
	{
		return _sprites.Length;
	}

	#endregion // METHOD
}
