/*
 * Poker table filter enums. Size values equal their seat counts, and FilterIndex jumps from Seats
 * at 2 to TableFilterMax at 9.
 */
using UnityEngine;

namespace PokerConfig
{
	[System.ObsoleteAttribute("do not use this.")]
	public enum Room
	{		
		RingGame = 1,
		SitNGo = 98,
		Tournament = 99,
		Private = 100
	}
	
	public enum Rule
	{
		ANY = 0,
		NOLIMIT = 1,
		POTLIMIT = 2,
		FIXEDLIMIT = 3
	}
	
	public enum Speed
	{
		Any = 0,
		Normal,
		Speedy
	}
	
	public enum Size
	{
		Any = 0,
		Two = 2,
		Six = 6,
		Nine = 9
	}
	
	public enum FilterIndex
	{
		Stakes = 0,
    	Speed,
    	Seats,
		TableFilterMax = 9,
	}
}
