/*
 * Adds nothing to the base seat: its emphasis step is left empty.
 */
using System.Collections.Generic;

public class BadugiSeat : Seat
{
	protected override void Emphasize(int i, List<_CARD> cards)
	{
	}
}
