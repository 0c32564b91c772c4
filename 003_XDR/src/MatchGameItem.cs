/*
 * Card-match tile that uses the integer value of TYPE as its sprite index for background, icon and
 * icon effect. Setting a type also hides both effects.
 */
using UnityEngine;

public class MatchGameItem : MonoBehaviour 
{
	public enum TYPE
	{
		JOKER,
		SPADE,
		HEART,
		DIAMOND,
		CLOVER,
		K,
		Q,
		J,
		GRAY,
		NONE
	};

	public enum BORDER_TYPE
	{
		UNSELECT,
		SELECT2,
		SELECT3,
	}
	
	[SerializeField] private SpriteSetter _BG;
	[SerializeField] private SpriteSetter _icon;
	[SerializeField] private SpriteSetter _iconEffect;
	[SerializeField] private UnityEngine.UI.Image _borderEffect;
	[SerializeField] protected UnityEngine.UI.Text _amount;

	// Use this for initialization
	private void Start () 
	{
		this._iconEffect.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// NONE and anything past it are ignored. With gray set, only the background switches to the
	/// GRAY sprite; the icon still shows the given type.
	/// </summary>
	public void SetType(TYPE t, bool gray = false)
	{
		if(t >= TYPE.NONE)
			return;
		
		this._BG.Set(gray ? (int)TYPE.GRAY : (int)t);
		this._icon.Set((int)t);
		this._iconEffect.Set((int)t);
		this._iconEffect.gameObject.SetActive(false);
		this._borderEffect.gameObject.SetActive(false);
	}
}
