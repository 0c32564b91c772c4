/*
 * Holds one player's table data and mirrors chip and bet changes onto the seat the player
 * occupies. A player counts as occupying only while its seat's sno equals its own. In that case
 * the chip and bet setters forward the new value to the seat through SendMessage, and otherwise
 * bet reads as 0. Set copies the server info, and both the seat setter and Leave clear a seat that
 * still holds this player.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using DebugLog = UnityEngine.DebugLog;

[Serializable]
public class Person {
	[SerializeField]USER_STATE	_state;
	long	_chip;
	long	_bet;

	public int sitNo = -1;
	public ulong sno = GlobalData.INVALID_USER;
	public string uid = string.Empty;
	public string nick = string.Empty;

	public List<int> cards;
	Seat _seat;
	public Dictionary<string, object> discard;

	public long chip {
		get { return _chip; }
		set {
			_chip = value;
			if(isOccupying)
				seat.SendMessage("UpdatePoketMoney", value);
		}
	}

	public long bet {
		get { return isOccupying ? _bet : 0; }
		set {
			_bet = value;
			if(isOccupying)
				seat.SendMessage("Bet", value);
		}
	}

	public USER_STATE state {
		get { return _state; }
		set { _state = value; }
	}

	public bool canBuyIn {
		get {
			return	_state == USER_STATE.READY ||
					_state == USER_STATE.SITTINGOUT ||
					_state == USER_STATE.RESERVE;
		}
	}

	public Person() {
	}

	public Person(_PLAYERINFO i) {
		Set(i);
	}

	public bool hasCards {	get { return cards != null && cards.Count > 0; } }

	public Seat seat {
		get { return _seat; }
		set {
			// Only a seat that still carries this player's sno is cleared, so reassigning after
			// another player has taken that seat leaves the seat alone.
			if(_seat)
				if(_seat != value && _seat.sno == sno)
					_seat.Nullify();	//seat가 유저정보를 가지고 있다.

			_seat = value;
		} 
	}

	public bool isOccupying { get { return _seat && _seat.sno == sno; } }

	public void Set(_PLAYERINFO i){
		// Runs first so that sno is already set when the bet setter checks occupancy.
		Set(i.info);
		bet = i.bet;
		cards = i.cards.ConvertAll(Card.ToFrame);
		state = (USER_STATE)i.state;
	}

	public void Set(_USERINFO i) {
		sitNo = i.sitNo;
		sno = i.sno;
		uid = i.uid;
		nick = i.nick;
		chip = i.chip;
	}

	internal void Leave() {
		if(isOccupying){
			seat.Nullify();
			seat = null;
		}
	}

	public bool isPlaying {
		get {
			return	state == USER_STATE.READY ||
					state == USER_STATE.PLAY ||
					state == USER_STATE.FOLD ||
					state == USER_STATE.ALLIN;
		}
	}

	public bool isSittingOut	{ get {return	state == USER_STATE.SITTINGOUT; } }

	public List<int> distinctCards	{ get { return cards.Distinct().ToList(); } }
	
	public bool isMine		{ get { return sno == PokerSpawner.sno; } }


	/// <summary>
	/// Lets a Person be tested as a bool: true when it is not null and its sno is not INVALID_USER.
	/// </summary>
	public static implicit operator bool(Person person) { return person != null && person.sno != GlobalData.INVALID_USER; }
	public static implicit operator Seat(Person person) { return person.seat; }

}
