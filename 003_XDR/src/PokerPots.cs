/*
 * Shows the table's pot amounts on a fixed list of side-pot widgets, matched in list order.
 * PullChipPile is a table task: it marks the table pending and animates chips from each occupying
 * player. After half a second it writes each pot's chip count into the matching widget and fades
 * in any widget that was hidden. It then clears the pending time and removes itself. Set does the
 * same write at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Logger = Flush.Components.Logger;

public partial class PokerPots : MonoBehaviour
{
	[SerializeField]List<PokerSidePot> _sidePots;

	[SerializeField]protected int _index;
	[SerializeField]protected PokerTable _table;

	public int index { get { return _index; } }
	public List<PokerSidePot> sidePots { get { return _sidePots; } }

	void Start () {
	}

	protected void OnTable(PokerTable table) {
		_table = table;
	}

	class CardComparer : IComparer<_CARD> {
		public int Compare (_CARD x, _CARD y) {
			// Compares y to x, so sorting with this comparer orders cards by descending rank.
			return y.rank.CompareTo(x.rank);
		}
	}

	public partial class PullChipPile : PokerTable.Task {
		public List<_POT> _pots;
		public List<PokerSidePot> _sidePots;

		const float duration = 0.5f;
		public override void Process () {
			table.SetPendingTime ();
			foreach(Person p in table.persons.Values)
				if(p.isOccupying)
					AnimateFrom(p);

			WaitTimer(duration, UpdatePots);
		}

		Flyweights flyweights { get { return PokerSpawner.flyweights; } }

		public void UpdatePots () {
			Logger.LogWarning("pot count : " + _pots.Count);
			int i = 0;
			foreach(_POT pot in _pots)
			{
				// Once the pots outnumber the widgets, every remaining pot is skipped with a
				// warning, because i stops advancing.
				if(i >= _sidePots.Count)
				{
					DebugLog.Warning("sidepot index out of range. : " + i);
					continue;
				}
				PokerSidePot sp = _sidePots[i++];

				if(!sp)
				{
					DebugLog.Warning("unable to find sidepot.");
					continue;
				}

				if(!sp.gameObject.activeSelf)
				{
					sp.gameObject.SetActive(true);
					sp.FadeIn();
				}
				sp.money = pot.chip;
			}

			table.SetPendingTime(0);
			Remove();
		}
	}

	public void BeginPullChipPileTask (List<_POT> pots) {
		PullChipPile task = new PullChipPile();
		task._pots = pots;
		task._sidePots = _sidePots;

		// Reverses the caller's list in place, since the task holds the same reference.
		task._pots.Reverse();

		_table.AddTask(task);
	}

	public void Set (List<_POT> pots) {
		int i = 0;
		foreach(_POT pot in pots) {	
			if(i >= _sidePots.Count){
				DebugLog.Warning("sidepot index out of range. : " + i);
				continue;
			}
			PokerSidePot sp = _sidePots[i++];
			
			if(!sp){
				DebugLog.Warning("unable to find sidepot.");
				continue;
			}
			
			if(!sp.gameObject.activeSelf){
				sp.gameObject.SetActive(true);
				sp.FadeIn();
			}
			sp.money = pot.chip;
		}
	}

	public bool IsActiveSidePot () {
		// True only when there are at least two widgets and the second one is active.
		if(sidePots.Count <= 1)
			return false;

		return sidePots[1].gameObject.activeSelf;
	}
}
