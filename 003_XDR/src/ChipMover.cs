using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves chip piles across the poker table (bets to the pot, pots to the winners); end runs when a
/// pile has arrived. Pile objects are reused.
/// </summary>
public class ChipMover : MonoBehaviour
{
	[SerializeField] private GameObject _chipPilePrefab;
	[SerializeField] private float _duration = 0.4f;

	private readonly List<GameObject> _idle = new List<GameObject>();
	private readonly Dictionary<GameObject, Tween> _moving = new Dictionary<GameObject, Tween>();

	public void Translate(Vector3 begin, Vector3 dest, Action end)
	{
		GameObject pile = Acquire();
		pile.transform.position = begin;
		pile.SetActive(true);
		Tween tween = pile.transform.DOMove(dest, _duration);
		_moving[pile] = tween;
		tween.SetEase(Ease.OutQuad);
		tween.OnComplete(() =>
		{
			Release(pile);
			if (end != null) end();
		});
	}

	/// <summary>
	/// Stops every pile on its way; their end callbacks do not run.
	/// </summary>
	public void Clear()
	{
		foreach (KeyValuePair<GameObject, Tween> pair in new List<KeyValuePair<GameObject, Tween>>(_moving))
		{
			pair.Value.Kill();
			Release(pair.Key);
		}
		_moving.Clear();
	}

	GameObject Acquire()
	{
		while (_idle.Count > 0)
		{
			GameObject go = _idle[_idle.Count - 1];
			_idle.RemoveAt(_idle.Count - 1);
			if (go != null) return go;
		}

		GameObject pile = _chipPilePrefab != null ? Instantiate(_chipPilePrefab) : new GameObject("ChipPile");
		pile.transform.SetParent(transform, false);
		return pile;
	}

	void Release(GameObject pile)
	{
		_moving.Remove(pile);
		if (pile == null) return;
		pile.SetActive(false);
		if (!_idle.Contains(pile))
			_idle.Add(pile);
	}
}
