using UnityEngine;

/// <summary>
/// The effect objects of one coin of the coin bank; coinEffect[0] is the coin's animated effect.
/// </summary>
[System.Serializable]
public class CoinEffectItem
{
	public GameObject[] coinEffect;
}
