/*
 * Badugi version of the poker table that produces no rank information and deals no cards. Every
 * rank-text override returns an empty string, the rank list is null, and card distribution does
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class BadugiTable : PokerTable
{
	public override string GetRankText(uint type)
	{
		return string.Empty;
	}

	public override string GetFullRankText(uint type, List<_CARD> cards)
	{
		return string.Empty;
	}

	public override string GetRankText(uint type, List<_CARD> cards)
	{
		return string.Empty;
	}

	public override List<int> GetRankList(uint type, List<_CARD> cards)
	{
		return null;
	}

	protected override void DistributeCards()
	{
    }
}
