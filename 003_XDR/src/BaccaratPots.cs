/*
 * Numbers each child BaccaratPot at Awake so that its potNo matches its index in pots.
 */
using UnityEngine;

public class BaccaratPots : MonoBehaviour 
{
	public PotSign totalMoney;
	public PotSign myMoney;
	public BaccaratPot[] pots;

	void Awake()
	{
		pots = GetComponentsInChildren<BaccaratPot>();
		for( int i = 0; i<pots.Length; i++ )
		{
			pots[i].potNo = i;
		}
	}
}
