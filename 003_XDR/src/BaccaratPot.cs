/*
 * Each pot keeps a bet amount in _money and a MoneyReceiver that shows the chips at the pot's
 * position. The receiver is fetched lazily from BaccaratTable.Instance. SetMoney turns an amount
 * into chips digit by digit, and the OnReceive methods add single arriving chips. The shoot
 * methods hand the receiver's chips to a MoneyShooter that flies them to a player or to the
 * betting buttons, then detach the receiver from the pot. Clear zeroes the money, hides the
 * receiver and empties the shooter list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaccaratPot : MonoBehaviour
{
	/// <summary>
	/// Set by BaccaratPots.Awake to this pot's index among its siblings.
	/// </summary>
	public int potNo;
	private Transform _myTransform;
	/// <summary>
	/// SetMoney overwrites this total, while the OnReceive methods add each chip's value to it.
	/// </summary>
	public long _money;

	/// <summary>
	/// Null until GetPotReceiver or SetPotReceiver sets it, and set back to null whenever its chips
	/// are handed to a shooter.
	/// </summary>
	MoneyReceiver _receiver;
	/// <summary>
	/// Holds the shooters started by the two public shoot methods; DeleteShooter removes each one
	/// when its shot ends.
	/// </summary>
	public List<MoneyShooter> _shooterList;
	void Awake()
	{
		_myTransform = transform;
	}

	public void SetPotReceiver( MoneyReceiver r )
	{
		_receiver = r;
	}

	public MoneyReceiver GetPotReceiver()
	{
		// Fetches a receiver only on first use and places it on the pot with local z zeroed.
		if (_receiver == null)
		{
				BaccaratTable baccarat = BaccaratTable.Instance;
				_receiver = baccarat.GetMoneyReceiver();
				_receiver.transform.position = transform.position;
				Utility.LocalZTo0(_receiver.transform);
		}


		return _receiver;
	}

	public void Clear()
	{
		_money = 0;
		if (_receiver != null)
		{
			_receiver.ClearAllChips();
			_receiver.gameObject.SetActive(false);
			// Dropping the reference makes the next GetPotReceiver fetch a fresh receiver.
			_receiver = null;
		}

		// This only drops the references; it does not deactivate the shooters.
		_shooterList.Clear();
	}

	public void ActivateChipEffect( bool bActive )
	{
		if (_receiver != null)
		{
			_receiver.ActivateChipEffect(bActive);
		}
	}

	public void ClearBet( BaccaratPlayer baccaratPlayer )
	{
		// The money is zeroed even when there is no receiver to empty.
		_money = 0;
		if( _receiver == null )
		{
			return;
		}

		BaccaratTable baccarat = BaccaratTable.Instance;
		// Other players' chips fly back to their seat, while the local player's chips are split
		// and returned to the bet buttons.
		if( baccarat.IsMySNo(baccaratPlayer._myPlayerInfo.info.sno) == false )
		{
			ShootMoneyInReceiverToPlayer( baccaratPlayer );
		}
		else
		{
			ShootMoneyInReceiverToBetButtons( baccaratPlayer );
		}
	}


	public void ShootRewardMoneyToPlayer( BaccaratPlayer baccaratPlayer )
	{
		BaccaratTable baccarat = BaccaratTable.Instance;
		MoneyShooter shooter = baccarat.GetMoneyShooter();
		MoneyReceiver tr = baccarat.GetMoneyReceiver();

		shooter.transform.position = _myTransform.position;
		Utility.LocalZTo0(shooter.transform);

		if (_receiver == null)
		{
			DebugLog.Error("receiver null in ShootRewardMoneyToPlayer : _money = " + _money + " Baccarat potNo = " + potNo
				+ " potInfoIndex = " + baccaratPlayer.GetPotInfoIndex() + " nick = " + baccaratPlayer._myPlayerInfo.info.nick);
			baccarat.OutputLogPlayerList();
		}

		shooter._srcReceiver = _receiver;
		// The shooter now owns the old receiver, so later chips for this pot start a new one.
		_receiver = null;
		shooter.targetReceiver = tr;
		shooter._time = GlobalData.TestShootTime;
		shooter.onShootEndHandler = tr.SetTargetToDelete;
		// When the shot ends, the target receiver is marked for deletion and this pot forgets the
		// shooter.
		shooter.onShootEndHandler += DeleteShooter;

		// The local standing player has no seat, so the chips fly to the photo in that player's
		// UI.
		if( baccarat.IsMySNo(baccaratPlayer._myPlayerInfo.info.sno) && baccarat.AmIStandingPlayer() )
		{
			tr.transform.position = baccaratPlayer.playerUI.GetRawImagePhoto().transform.position;
		}
		else
		{
			tr.transform.position = baccaratPlayer.transform.position;
		}

		Utility.LocalZTo0(tr.transform);
		// Each chip that reaches the target is deleted on arrival.
		tr.onReceveOneChipHandler = tr.OnReceiveDeleteChip;

		_shooterList.Add( shooter );

		shooter.ShootMoneyInReceiver();
	}

	/// <summary>
	/// Works like ShootRewardMoneyToPlayer, but it leaves the shooter's _time unchanged and does
	/// not log when the receiver is null.
	/// </summary>
	public void ShootMoneyInReceiverToPlayer( BaccaratPlayer baccaratPlayer )
	{
		BaccaratTable baccarat = BaccaratTable.Instance;
		MoneyShooter shooter = baccarat.GetMoneyShooter();
		MoneyReceiver tr = baccarat.GetMoneyReceiver();

		shooter.transform.position = _myTransform.position;
		Utility.LocalZTo0(shooter.transform);
		shooter._srcReceiver = _receiver;
		_receiver = null;
		shooter.targetReceiver = tr;
		shooter.onShootEndHandler = tr.SetTargetToDelete;
		shooter.onShootEndHandler += DeleteShooter;

		if( baccarat.IsMySNo(baccaratPlayer._myPlayerInfo.info.sno) && baccarat.AmIStandingPlayer() )
		{
			tr.transform.position = baccaratPlayer.playerUI.GetRawImagePhoto().transform.position;
		}
		else
		{
			tr.transform.position = baccaratPlayer.transform.position;
		}
		Utility.LocalZTo0(tr.transform);
		tr.onReceveOneChipHandler = tr.OnReceiveDeleteChip;

		_shooterList.Add( shooter );

		shooter.ShootMoneyInReceiver();
	}

	void ShootMoneyInReceiverToBetButtons( BaccaratPlayer player )
	{
		BaccaratTable baccarat = BaccaratTable.Instance;
		// Requires a non-null _receiver, which ClearBet checks first; each split receiver gets its
		// own shooter.
		List<MoneyReceiver> receivers = _receiver.SplitReceiver();
		foreach( MoneyReceiver r in receivers )
		{
			MoneyShooter shooter = baccarat.GetMoneyShooter();
			MoneyReceiver tr = baccarat.GetMoneyReceiver();

			shooter._srcReceiver = r;
			shooter.targetReceiver = tr;
			shooter.onShootEndHandler = tr.SetTargetToDelete;
			// These shooters delete themselves and are not added to _shooterList.
			shooter.onShootEndHandler += shooter.DeleteShooter;

			ChipSetter cs = r.PeekChip();
			if (cs == null)
			{
				DebugLog.Error("c is null");
			}
			// The top chip's value picks the bet button that the group flies to.
			tr.transform.position = baccarat.baccaratBetting.GetCoinTransform(cs.value).position;
			Utility.LocalZTo0(tr.transform);
			tr.onReceveOneChipHandler = tr.OnReceiveDeleteChip;

			shooter.ShootMoneyInReceiver();
		}

		
		
		_receiver.gameObject.SetActive(false);
		_receiver = null;
	}

	public void SetMoney( long money )
	{
		// A pot without a receiver ignores amounts below 100, and _money stays unchanged.
		if (_receiver == null)
		{
			if (money < 100)
			{
				return;
			}
			_receiver = GetPotReceiver();
		}
		BaccaratTable baccarat = BaccaratTable.Instance;
		_money = money;
		int iNew = 0;
		long digit = 1;
		ChipSetter chip = null;

		// Only whole hundreds become chips. For 2350, tempMoney is 23, which gives three 100 chips
		// and then two 1000 chips; the remaining 50 gets no chip.
		long tempMoney = money/100;
		
		while( tempMoney > 0 )
		{
			iNew = (int)(tempMoney%10);
			tempMoney = tempMoney/10;
			for( int i = 0; i < (int)iNew; i++ )
			{
				chip = baccarat.GetChip();
				chip.SetChip( digit*100 );

				// Rotating a vector of random length in the range -25 to 25 around z scatters the
				// chip within 25 units of the pot.
				Vector3 randomTarget = Quaternion.AngleAxis(
					Random.Range(0f, 360f), Vector3.forward) * Vector3.up * Random.Range(-25f, 25f);
				chip.transform.position = randomTarget+_myTransform.position;
				Utility.LocalZTo0(chip.transform);
				// The new chips are added to whatever the receiver already holds; it is not
				// cleared first.
				_receiver.AddOneChip(chip);
			}
			digit = digit*10;
		}
	}

	public void DeleteShooter( MoneyShooter s )
	{
		s.gameObject.SetActive( false );
		_shooterList.Remove( s );
	}

	public void OnReceiveOneChipFromPlayer( ChipSetter chip )
	{
		_money += chip.value;
		// Requires an existing receiver.
		_receiver.AddOneChip( chip );
	}

	public void OnReceiveOneChipFromDealer( ChipSetter chip )
	{
		// A pot below 100 or without a receiver gets no dealer chips, so the chip is hidden
		// instead.
		if (_money < 100 || _receiver == null)
		{
			chip.gameObject.SetActive( false );
			DebugLog.Print("OnReceiveOneChipFromDealer : Money is zero");
			return;
		}
		_money += chip.value;
		_receiver.AddOneChip( chip );
	}
}
