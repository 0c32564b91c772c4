/*
 * Shows a chip sprite chosen by how many digits the value has after dividing by 100. It clears its
 * shooting references on disable, so pooled chips start fresh.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using MiniJSON;

[RequireComponent(typeof(Image))]
public class ChipSetter : MonoBehaviour {
	[SerializeField]
	Sprite[] _prefabChipSprite;  //regi on editor

	[SerializeField] Image _targetImage;
	public long value;
	public int digitIndex;

	//shoot
	public object param;
	public MoneyShooter _shooter;
	public MoneyReceiver _receiver;
	public GameObject _particle;

	void OnDisable()
	{
		param = null;
		_shooter = null;
		_receiver = null;

		if (_particle) {
			_particle.SetActive (false);
			_particle = null;
		}
	}

	public void SetChip(long chipValue)
	{
		value = chipValue;

		// For example, 5000 becomes 50, which has two digits, giving index 1. Any value under 1000
		// gives 0.
		digitIndex = (value/100).ToString().Length - 1;
		if( digitIndex > 11) DebugLog.Print("SetChip : " + chipValue + " digitIndex = " + digitIndex);
	       
		_targetImage.sprite = _prefabChipSprite [digitIndex];    
	}
}
