using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Seat arrangement of a poker table of one size: the seat layouts in seat order, the seats made
/// on them, the dealer button and the turn indicator.
/// </summary>
public class SeatLocater : MonoBehaviour
{
	[SerializeField] private List<SeatLayout> _layouts = new List<SeatLayout>();
	[SerializeField] private Transform _dealerButton;
	[SerializeField] private Transform _indicater;
	[SerializeField] private float _dealerMoveTime = 0.5f;

	private readonly List<Seat> _seats = new List<Seat>();
	private int _indicated = -1;
	private PokerTable _table;

	public List<SeatLayout> layouts
	{
		get
		{
			if (_layouts == null || _layouts.Count == 0)
				_layouts = new List<SeatLayout>(GetComponentsInChildren<SeatLayout>(true));
			return _layouts;
		}
	}

	public List<Seat> seats
	{
		get
		{
			if (_seats.Count != layouts.Count)
			{
				_seats.Clear();
				foreach (SeatLayout layout in layouts)
					_seats.Add(layout.seat);
			}
			return _seats;
		}
	}

	/// <summary>
	/// The table this arrangement was made for: the layouts learn it and make their seats (OnOpened is the
	/// open button's, which also sits down there).
	/// </summary>
	void OnTable(PokerTable table)
	{
		_table = table;
		_seats.Clear();
		foreach (SeatLayout layout in layouts)
		{
			layout.OnTable(table);
			if (!layout.seat)
				layout.Allocate();
			_seats.Add(layout.seat);
		}
	}

	public void SetDealer(int seat)
	{
		if (_dealerButton == null)
			return;
		StopCoroutine("_MoveDealer");
		Transform anchor = DealerAnchor(seat);
		_dealerButton.gameObject.SetActive(anchor != null);
		if (anchor != null)
			_dealerButton.position = anchor.position;
	}

	public void MoveDealer(int begin, int dest)
	{
		Transform to = DealerAnchor(dest);
		if (_dealerButton == null || to == null)
			return;

		Transform from = DealerAnchor(begin);
		_dealerButton.gameObject.SetActive(true);
		if (from != null)
			_dealerButton.position = from.position;
		StopCoroutine("_MoveDealer");
		StartCoroutine("_MoveDealer", to.position);
	}

	IEnumerator _MoveDealer(Vector3 dest)
	{
		Vector3 start = _dealerButton.position;
		float elapsed = 0f;
		while (elapsed < _dealerMoveTime)
		{
			elapsed += Time.deltaTime;
			_dealerButton.position = Vector3.Lerp(start, dest, Mathf.Clamp01(elapsed / _dealerMoveTime));
			yield return null;
		}
		_dealerButton.position = dest;
	}

	Transform DealerAnchor(int seat)
	{
		if (seat < 0 || seat >= layouts.Count || layouts[seat] == null)
			return null;
		return layouts[seat].dealerButton;
	}

	/// <summary>
	/// Marks the seat whose turn it is.
	/// </summary>
	public void TurnOnIndicater(int seat)
	{
		if (seat < 0 || seat >= layouts.Count)
			return;
		_indicated = seat;
		if (_indicater != null)
		{
			_indicater.gameObject.SetActive(true);
			if (layouts[seat] != null)
				_indicater.position = layouts[seat].transform.position;
		}
	}

	public void TurnOffIndicater()
	{
		_indicated = -1;
		if (_indicater != null)
			_indicater.gameObject.SetActive(false);
	}

	/// <summary>
	/// True while the turn indicator is on this seat.
	/// </summary>
	public bool IsLighting(int seat)
	{
		return seat >= 0 && seat == _indicated;
	}
}
