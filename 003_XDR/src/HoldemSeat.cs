/*
 * Lights up the cards that make the given hand rank, both among this seat's cards and on the
 * dealer's shared cards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HoldemSeat : Seat
{
    protected override void Emphasize(int i, List<_CARD> cards)
    {
        List<int> frames = table.GetRankList((uint)i, cards);
        BrightenRankCard(frames);
        table.dealer.BrightenRankCard(frames);
    }
}
