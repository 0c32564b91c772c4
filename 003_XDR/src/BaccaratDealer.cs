/*
 * Moves chips between the table's pots and the dealer for one side at a time (0 to 4) and tracks
 * how much is still in flight. PullPots adds each pot's money to that side's pull total, and
 * OnReceiveOneChipFromPot subtracts each chip as it lands in the dealer's receiver. PushPots adds
 * each computed payout to the push total, and MinusPushMoney subtracts each chip delivered to a
 * pot. A side counts as finished once its remainder drops below 100. Awake must wire the receiver
 * before any pull, and InitDealerForFinish zeroes the per-side counters between rounds.
 */
using UnityEngine;
using System.Collections.Generic;
public class BaccaratDealer : MonoBehaviour 
{
		public TablePots _tablePots;
		[SerializeField]
		private MoneyReceiver _receiver;
	
		// 디스트리뷰트
		//ulong : sno
		//long: money
		public Dictionary<ulong, long> earnMoneyMap = new Dictionary<ulong, long> ();
		//측별 서버에서 걷은돈  <<<BACK-->>>
		public long[] _totalDealerPullMoney = new long[5];//유저 pot이 가진돈을 pull
	
		//측별 서버에 준돈 <<<BACK-->>>
		public long[] _totalDealerPushMoney = new long[5];
		/// <summary>
		/// Per side, the payout computed for the local player's pot in the latest PushPots, or 0
		/// after InitDealerForFinish.
		/// </summary>
		public long[] _myPlayerEarnMoney = new long[5];
	
		public long _totalDealerShootMoney;//딜썽에 가진돈
	
		/// <summary>
		/// Shooters added by PushPots; each one is removed again by the end-of-shot handler.
		/// </summary>
		public List<MoneyShooter> _shooterList;
	
		//승률계산을 위한 숫자들
		private double[] winRatio = { 8 //~폐어
													, 1 //타이
													, 0.95 //뱅커 5% 수수료를 고려하자
													, 11 //폐어 쌍
													, 11 //뱅커 쌍
													
													};
		public MoneyReceiver GetDealerReceiver()
		{
				return _receiver;
		}
		public void InitDealerForFinish()
		{
				for( int i = 0; i < 5; i++)
				{
						_totalDealerPullMoney[i] = 0;
						_totalDealerPushMoney[i] = 0;
						_myPlayerEarnMoney[i] = 0;
				}
		}
		void Awake()
		{
				// Without this, chips arriving from pulled pots would never reduce
				// _totalDealerPullMoney, and IsSidePullEnd would stay false.
				_receiver.onReceveOneChipHandler = OnReceiveOneChipFromPot;
		}
		public bool IsSidePullEnd( int side )
		{
				// Amounts under 100 are not moved as chips, so a remainder of 0 to 99 counts as
				// finished.
				return _totalDealerPullMoney[side] < 100;
		}
		public bool IsAllSidePullEnd()
		{
				for( int i = 0; i < 5; i++)
				{ 
						if( _totalDealerPullMoney[i] >= 100 )
								return false;
				}
				return true;
		}
		//Push Start --->
		public bool IsSidePushEnd( int side )
		{
				return _totalDealerPushMoney[side] < 100;
		}
		public bool IsAllSidePushEnd()
		{
				for( int i = 0; i < 5; i++)
				{ 
						if( _totalDealerPushMoney[i] >= 100 )
								return false;
				}
				return true;
		}
		public void DeleteShooter( MoneyShooter s )
		{
				_shooterList.Remove( s );
		}
		public void DeleteShooterWhenPullPots( MoneyShooter s )
		{
				s.gameObject.SetActive( false );
				_shooterList.Remove( s );
		}
		public void DeleteShooterWhenPushPots( MoneyShooter s )
		{
				s.gameObject.SetActive( false );
				_shooterList.Remove( s );
		}

	/// <summary>
	/// Only pots holding 100 or more are pulled. Each such pot is zeroed together with its pot-info
	/// entry, and its receiver is handed to a shooter that flies the chips to the dealer's
	/// receiver.
	/// </summary>
	public void PullPots(int side) // side : player- 0 ,draw - 1 ,bank-2 ,player pair-3 banker pair - 4
		{
				DebugLog.Print("Dealer Start to pull All playerPot in side" + side); 
				BaccaratTable table = BaccaratTable.Instance;
				//plyPot list
				foreach( BaccaratPot pot in _tablePots._baccaratPots[side].pots )
				{
						
						if( pot._money < 100 )
								continue;
						_totalDealerPullMoney[side] += pot._money;
						pot._money = 0;

						BaccaratPlayer player = table.GetBaccaratPlayerByPotNo(side, pot.potNo);
						table.SetMoneyToPotInfo(side, player.GetPotInfoIndex(), 0);
						//receiver->shooter
						MoneyShooter shooter = table.GetMoneyShooter();
						// The shooter takes the pot's receiver as its source, and the pot is left
						// without a receiver.
						shooter._srcReceiver = pot.GetPotReceiver();
						pot.SetPotReceiver( null );
						// The side travels with the shooter so that OnReceiveOneChipFromPot knows
						// which total to decrement.
						shooter.param = side;
						shooter.targetReceiver = _receiver;
						shooter._time = GlobalData.TestShootTime;
						shooter.onShootEndHandler = DeleteShooterWhenPullPots;
						shooter.ShootMoneyInReceiver();
				}
				// A total under 100 is forced to 0 so that the side immediately reads as finished.
				if( _totalDealerPullMoney[side] < 100 ) //센트는 안 끌어오는 것으로
				{
						_totalDealerPullMoney[side] = 0;
						return;
				}
		}
		/// <summary>
		/// Multiplies by the side's ratio and truncates toward zero. For example, side 0 with 1000
		/// gives 8000, and side 3 with 2000 gives 22000.
		/// </summary>
		private long CalcEarnMoney( int side, long money)
		{
				double ratio = winRatio[side];

				return (long)(money * ratio);
		}
		
		public void PushPots(int side)
		{
				BaccaratTable table = BaccaratTable.Instance;
				BaccaratPlayer playerMine = table.GetMyBaccaratPlayer();

				DebugLog.Print("Dealer Start to push All playerPot in side" + side);
				//해당 플레이어 풀의 배팅이 없으면 들어오지 않는다.
				foreach( BaccaratPot pot in _tablePots._baccaratPots[side].pots )
				{
						if( pot._money < 100 )
						{
								continue; //블랭크이거나 돈이 없으면 
						}
						MoneyShooter shooter = table.GetMoneyShooter();
						
						MoneyReceiver receiver = pot.GetPotReceiver();

						//pot에서 색별만큼 계산해 오자
						BaccaratPlayer player = table.GetBaccaratPlayerByPotNo(side, pot.potNo);
						// The payout is based on the table's pot-info amount, not on pot._money.
						long earnMoney = CalcEarnMoney(side, table.GetPotMoneyFromPotInfo( side, player.GetPotInfoIndex ()) );

						
						ulong sno = player._myPlayerInfo.info.sno;
						// Payouts for the same sno are summed across sides and across calls.
						if( earnMoneyMap.ContainsKey(sno) )
						{
								earnMoneyMap [sno] += earnMoney;
						}else
						{
								earnMoneyMap.Add(sno,earnMoney);
						}
						//나의 플레이어가 딜받는 금액
						if((playerMine != null) && (playerMine.GetPotNo(side) == pot.potNo))
						{
								// Assigned rather than added, since the local player has one pot
								// per side.
								_myPlayerEarnMoney[side] = earnMoney;
						}

						_totalDealerPushMoney[side] += earnMoney;
						// The pot-info entry grows by the payout on top of the stake already
						// recorded.
						table.AddMoneyToPotInfo(side, player.GetPotInfoIndex (),earnMoney );
						
						_shooterList.Add(shooter); //현재 지출중인 돈을 List에 Add

						shooter.targetReceiver = receiver;
						shooter._onComplete = MinusPushMoney;
						shooter.param = side;
						// Chips landing in the pot's receiver are routed to the pot's own handler.
						receiver.onReceveOneChipHandler = pot.OnReceiveOneChipFromDealer;
						shooter.onShootEndHandler += DeleteShooterWhenPushPots;
						shooter.transform.position = this.transform.position;
						
						Utility.LocalZTo0( shooter.transform );
						shooter.ShootMoney( earnMoney, null, GlobalData.TestShootTime);
				}
		}
		//Push Method End ---
		public void MinusPushMoney( ChipSetter chip ) //여기로 오는 money는 항상 100단위일 것이다
		{
				int side = 0;
				// A chip without an int param leaves every total unchanged and only logs an error.
				if( chip.param is int )
				{
						side = (int)chip.param ;
						
						_totalDealerPushMoney[side] -=  chip.value;
						// The chip is hidden here only when no pot handler will take care of it.
						if( chip._receiver.onReceveOneChipHandler == null )
						{
								chip.gameObject.SetActive( false );
						}
				}else
				{
						DebugLog.Error( "Cannot use side" );
				}
		}
		public void OnReceiveOneChipFromPot(ChipSetter chip)
		{
				// When param is not an int, the error is logged and side 0 is decremented.
				int side = 0;  
				if( chip.param is int )
				{
						side = (int)chip.param;
				}else
				{
						DebugLog.Error( "need chip param by int side" );
				}
				// For example, a pull total of 1500 receiving chips of 1000 and 500 reaches 0, and
				// IsSidePullEnd(side) becomes true.
				_totalDealerPullMoney[side] -= chip.value;
				chip.gameObject.SetActive( false );
		}
	
}
