using UnityEngine;

public partial class PokerPots
{
	public partial class PullChipPile
	{
		/// <summary>
		/// Moves the player's bet of this street from the seat to the main pot: the seat's chip
		/// stack is cleared and a chip pile flies to the pot. A player with no bet is skipped.
		/// </summary>
		void AnimateFrom(Person p)
		{
			Seat seat = p.seat;
			if (p.bet <= 0 || !seat || _sidePots == null || _sidePots.Count == 0 || !_sidePots[0])
				return;

			Vector3 begin = seat.chip.transform.position;
			Vector3 dest = _sidePots[0].background.transform.position;
			p.bet = 0;
			table.PushChipPile(begin, dest, null);
		}
	}
}
