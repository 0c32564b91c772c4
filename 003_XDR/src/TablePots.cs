using UnityEngine;

/// <summary>
/// The betting pots of a baccarat table, one BaccaratPots per side, indexed by BACCARAT_SIDE.
/// </summary>
public class TablePots : MonoBehaviour
{
	public BaccaratPots[] _baccaratPots;

	void Awake()
	{
		if (_baccaratPots == null || _baccaratPots.Length == 0)
			_baccaratPots = GetComponentsInChildren<BaccaratPots>();
	}
}
