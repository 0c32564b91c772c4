using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
//플레이어가 앉아있는 자리의 관리를 한다 : 멤버의 sno, Photo Node, money Node 정보등이 포함된다. monobehaviour 이유는 coroutine을 사용하기 위해.
#pragma warning disable 0108
public class BaccaratPlayer : MonoBehaviour
{
		public _BACCARAT_PLAYERINFO _myPlayerInfo;
		/// <summary>
		/// Keyed by sno, not by seat, so moving to another seat keeps a player's in-flight
		/// shooters.
		/// </summary>
		static public Dictionary<ulong, List<MoneyShooter> > _shooterListMap = new Dictionary<ulong, List<MoneyShooter> > ();
		static public Dictionary<ulong, List<MoneyReceiver> > _receiverListMap = new Dictionary<ulong, List<MoneyReceiver> > ();
		/// <summary>
		/// Creates and registers an empty list the first time; requires _myPlayerInfo to be set.
		/// </summary>
		public List<MoneyShooter> _shooterList
		{
				get{ 
						List<MoneyShooter> shooterList =null;
						_shooterListMap.TryGetValue(_myPlayerInfo.info.sno, out shooterList);
						if( shooterList == null )
						{
								shooterList = new List<MoneyShooter>();
								_shooterListMap.Add(_myPlayerInfo.info.sno, shooterList );
						}
						return shooterList;
				}
		}
	
		public List<MoneyReceiver> _receiverList 
		{
				get{ 
						List<MoneyReceiver> shooterList =null;
						_receiverListMap.TryGetValue(_myPlayerInfo.info.sno, out shooterList);
						if( shooterList == null )
						{
								shooterList = new List<MoneyReceiver>();
								_receiverListMap.Add(_myPlayerInfo.info.sno, shooterList );
						}
						return shooterList;
				}
		}
	
		[SerializeField]
		public MonoBehaviour _playerUIScript;	
		private IPlayerUI _playerUI;
		public IPlayerUI playerUI
		{
				get
				{
						if( _playerUI == null )
						{
								_playerUI = (IPlayerUI)_playerUIScript;
								if( _playerUIScript == null )
								{
										DebugLog.Error( gameObject.name + "' _playerUIScript is null" );
								}
						}
						return _playerUI;
				}
		}
		/// <summary>
		/// For the local user in a seat below 7, also clears the separate standing copy.
		/// </summary>
		public void Clear()
		{
				BaccaratTable table = BaccaratTable.Instance;
				
				if( _myPlayerInfo.info.sitNo < 7) 
				{
						if( table.IsMySNo( _myPlayerInfo.info.sno ))
						{
								if( this != table.GetMyStandingPlayer() )
								{
										table.GetMyStandingPlayer().Clear ();
								}
						}
				}
				ClearShooterList();
				StopAllCoroutines();
				_myPlayerInfo = null;
		}
		/// <summary>
		/// Deactivates shooters, drops the sno entry and kills tweens whose id is the sno string.
		/// </summary>
		private void ClearShooterList()
		{
				foreach( MoneyShooter shooter in _shooterList )
				{
						shooter.gameObject.SetActive(false );
				}
				_shooterList.Clear();
				_shooterListMap.Remove(_myPlayerInfo.info.sno);
				//archive 외부에서 Kill시켰을 수도 있으니, 죽었는지 검사하자
				List<Tween> archive = DOTween.TweensById(_myPlayerInfo.info.sno.ToString(), false);
				if( archive != null )
				{
						foreach (Tween stop in archive) 
				    {
									stop.Kill(false);
				    }
				}
		}
	#region 초기화 및 이동 관련
		/// <summary>
		/// Overwrites the seat; the local seated user's standing copy is given the same info and a
		/// refreshed UI.
		/// </summary>
		public void SetPlayer( _BACCARAT_PLAYERINFO playerInfo_ ) //주의 : Observer의 Join등으로 이 메서드로 올 수 있다.seat에 관한한 이 메서드는 이전 상태와 무관하여야 한다. 이전위치에서 옮겨 올 경우는 SetPlayerByOherPlayer()를 이용할 것
		{
				_myPlayerInfo = playerInfo_;
				BaccaratTable table = BaccaratTable.Instance;
				if( table.IsMySNo( _myPlayerInfo.info.sno ) && table.AmISeatPlayer())
				{
						BaccaratPlayer pal = table.GetMyStandingPlayer();
						pal._myPlayerInfo = playerInfo_;
						pal.InitPlayerUI();
				}
				InitPlayerUI();
				StartDownloadPhoto();
		}
		//Seat : AddPlayer 과 Observer : Join을 할 때 온다(바카라에 자신이 보여지기 위함)
		public void StartDownloadPhoto()
		{
				BaccaratTable table = BaccaratTable.Instance;
				if( table.IsMySNo( _myPlayerInfo.info.sno ) && table.AmISeatPlayer())
				{
						table.GetMyStandingPlayer()._StartDownloadPhoto();
				}
				_StartDownloadPhoto();
		}
		private void _StartDownloadPhoto()
		{
				string url = BaccaratTable.Instance.GetPhotoUrl ( _myPlayerInfo.info.sno );
				playerUI.StartDownloadPhoto( url );

		}
		/// <summary>
		/// Copies the info but not the bet or shooter state; the caller clears prevPlayer itself.
		/// </summary>
		public void SetPlayerByOherPlayer( BaccaratPlayer prevPlayer ) // 서로 다른 BaccaratPlayer에 적용 OK
		{
				if(this == prevPlayer )
				{
						DebugLog.Error( "same Player!");
						return;
				}
				if( _myPlayerInfo != null )
				{
						DebugLog.Warning("_myPlayerInfo is not null in SetPlayerByOherPlayer");
				}
							
				//info
				_myPlayerInfo = prevPlayer._myPlayerInfo;
				
				//UI도 표시해 주자
				InitPlayerUI();
				StartDownloadPhoto();//이전 위치가 본인이면 SetPlayerByOherPlayer()로 부르면 안된다.
				
				if( prevPlayer.playerUI.IsWinnerEffectActive() )
				{
						playerUI.ShowWinnerEffect(true);	
				}
		}
		/// <summary>
		/// Swaps portrait images between two seats, each taking the other's size; both must be
		/// active.
		/// </summary>
		public static void ExchangePhotoGameObject( BaccaratPlayer a, BaccaratPlayer b )
		{
				if( !a.gameObject.activeInHierarchy ) DebugLog.Error( a.gameObject.name + " is not active" );
				if( !b.gameObject.activeInHierarchy ) DebugLog.Error( b.gameObject.name + " is not active" );
				RectTransform rectA = a.playerUI.GetRawImagePhoto().GetComponent<RectTransform>();
				Transform parentA = rectA.parent;
				RectTransform rectB = b.playerUI.GetRawImagePhoto().GetComponent<RectTransform>();
				Transform parentB = rectB.parent;

				Vector2 origin = rectA.sizeDelta;
					
				rectA.parent = parentB;
				rectA.sizeDelta = rectB.sizeDelta; //사이즈가 다를 수 있다
				rectA.localPosition = Vector3.zero;
				// Placed as first sibling so it draws behind the other children.
				rectA.SetAsFirstSibling(); //우선 순위로 뒤에 그리는게 앞에 있게
				rectB.parent = parentA;
				rectB.sizeDelta = origin;
				rectB.localPosition = Vector3.zero;;
				rectB.SetAsFirstSibling();
		}
		private void InitPlayerUI()
		{
				BaccaratTable table = BaccaratTable.Instance;
				if( _myPlayerInfo == null )
				{
						DebugLog.Error( "_myPlayerInfo is null in InitPlayerUI" );
						return;
				}
				_BACCARAT_USERINFO userInfo = _myPlayerInfo.info;
				if( userInfo.sitNo < 7 )
				{
						playerUI.DisplayPortrait();
				}
				playerUI.SetNick( userInfo.nick );
		//POCKET만 업데이트 한다.
				playerUI.SetPocketMoney( userInfo.money );
								//국기 표시
				playerUI.SetCountry( table.GetCountryCode( userInfo.sno) );
								//VIP
				playerUI.SetVIPClass( table.GetVIPClass( userInfo.sno) );
								//leagueHat

				playerUI.SetLeagueEmblem( table.GetLeagueLevel( userInfo.sno) );

				if( table.IsMySNo( userInfo.sno ) && userInfo.sitNo < 7 ) 
				{
						if( this != table.GetMyStandingPlayer() )
						{
								BaccaratPlayer pal = table.GetMyStandingPlayer();
								pal.InitPlayerUI();
						}
				}
				//윈도우 사이드에 이미 기존 유저의 돈이 뜨는데 새 유저가 앉기로 한 경우 아래의 유저에 대해서 새로 그려줘야 한다.
				UpdatePlayerBetInfo(_myPlayerInfo);

				//disconnect
				if( userInfo.state == (int)_PLAYER_STATE.STATE_DISCONNECT_ )
				{
				//PlayerScript가 아닌 PlayerLayout에서 처리(MultiLayout개수의 문제로)
						playerUI.ConvertGrayscale();
						playerUI.DisplayDisconnect(true);
				}
				else
				{
						playerUI.RestoreGrayscale();
						playerUI.DisplayDisconnect(false);
				}
				//DisplayMode
				playerUI.SetDisplayMode( table.currentPlayerDisplayMode );
				playerUI.DisplayPlayerBetInfo (this);
				if( table.roomInfo.playerSqueezeSNO == _myPlayerInfo.info.sno )
				{
						playerUI.ShowCrown( true, (int)BACCARAT_SIDE.PLAYER );
				}else if( table.roomInfo.bankerSqueezeSNO == _myPlayerInfo.info.sno )
				{
						playerUI.ShowCrown( true, (int)BACCARAT_SIDE.BANKER );
				}else
				{
						playerUI.ShowCrown( false, (int)BACCARAT_SIDE.FREE );
				}
				
		}
		public void InitPlayerBetInfo()
		{
				_myPlayerInfo.winBet.side = -1;
				_myPlayerInfo.winBet.money = 0;
		}
		public void UpdatePlayerBetInfo()
		{
				UpdatePlayerBetInfo(_myPlayerInfo);
		}
		/// <summary>
		/// Picks the largest of sides 0..2 for the given potNo; ties favor C over B, and A wins
		/// only if strictly larger.
		/// </summary>
		private void UpdatePlayerBetInfo(_BACCARAT_PLAYERINFO myPlayerInfo ) //최대한 돈이 큰 칩을 결정해 준다.
		{
				BaccaratTable table = BaccaratTable.Instance;
				long moneyA = table.GetPotMoneyFromPotInfo( 0, myPlayerInfo.winBet.potNo );
				long moneyB = table.GetPotMoneyFromPotInfo( 1, myPlayerInfo.winBet.potNo );
				long moneyC = table.GetPotMoneyFromPotInfo( 2, myPlayerInfo.winBet.potNo );
				// A total under 100 means the bet was cleared.
				if( (moneyA + moneyB + moneyC) < 100 ) //클리어됐을 때
				{
						_myPlayerInfo.winBet.side = -1;
						_myPlayerInfo.winBet.money = 0;
				}else
				{
						long def = moneyA;
						int winBetSide = 0;
						
						if( moneyB > moneyC )
						{
							def = moneyB;
							winBetSide = 1;
						}else
						{
							def = moneyC;
							winBetSide = 2;
						}
						if( moneyA > def )
						{
							def = moneyA;
							winBetSide = 0;
						}
				
						if( def < 100 )
						{
								_myPlayerInfo.winBet.side = -1;
								_myPlayerInfo.winBet.money = 0;
						}else
						{
							//최대한의 돈을 표시한다
								_myPlayerInfo.winBet.side = winBetSide;
								_myPlayerInfo.winBet.money = def;
						}
				}	
		}
	
		/// <summary>
		/// Seats 7 and above are hidden on removal; the local user becomes an observer.
		/// </summary>
		public void DelPlayer()
		{
		//플레이어가 Empty가 되는 경우는 시트를 벗어났으므로 debug할 때 에러가 생기면 시트를 벗어난 경우인지 먼저 살펴 볼 것.
				BaccaratTable table = BaccaratTable.Instance;
				int sitNo = _myPlayerInfo.info.sitNo;
				if( sitNo < 0 ) DebugLog.Error( "Can't DelPlayer sitNo = " + sitNo );
				if( sitNo < BaccaratTable.MAX_PLAYER )
				{
						if( sitNo >= 7 )
						{
								this.gameObject.SetActive( false );
						}
						//playerUI 따로 delete할 필요 없고
						DebugLog.Print( "DelPlayer sitNo = " + _myPlayerInfo.info.sitNo);
						if( table.IsMySNo( _myPlayerInfo.info.sno ))
						{
								DebugLog.Warning("Delplayer mine? switch to Observer"); 
								table.MakeObserver( _myPlayerInfo );
						}
				}else
				{
						DebugLog.Error("Can't DelPlayer sitNo = " + sitNo );
				}
				ClearShooterList();
				table.RemoveFromPlayerList( _myPlayerInfo );
				_myPlayerInfo = null;
		}
		public bool IsEmptySeat()
		{
				return _myPlayerInfo == null;
		}
		public void MakeEmptySeat()
		{
				_myPlayerInfo = null;
				playerUI.ShowWinnerEffect(false);
		}
	#endregion
	#region 자리결정 관련
		//브리지에 PlayerUI 사진부분의 버튼은 각 단말기가 자신의 메인Land(바카라방)에 들어오면서 등록하게 된다. 이때 각 플레이어의 UIScript를 가지고 있는 플레이어 클릭에 대한 정보가 SendMessage로 전달되도록 하여야 한다.
		public void OnPhotoClick( ) 
		{
				if( BaccaratTable.Instance == null ) return; //갑자기 나갈 때 확률
		DebugLog.Print( "OnPhotoClick : " + _myPlayerInfo.info.sno );
				BaccaratTable.Instance.OnClickPhoto( _myPlayerInfo.info.sno );
		}
	#endregion
	#region 베팅관련
		//Bet in Pot
		//칩발사와 UI를 표시한다.
		private void ShootMoneyFromBetButtons( int side, int potNo, long money  )
		{
				BaccaratTable table = BaccaratTable.Instance;
				BaccaratBetting mirrorBetting = table.baccaratBetting;
				//백의자리 만큼
				long anonymousMoney = money / 100;
				if( anonymousMoney < 100 ) DebugLog.Error( "ShootMoneyFromBetButtons money is wrong: " + money );
				string moneyString = anonymousMoney.ToString();
				//칩을 발사한다.

				for( int i = 0; i < moneyString.Length; i++ )
				{
						string currency = moneyString[i].ToString();
						// The exponent adds 2 to put back the hundreds that were divided off.
						long moneyShooting = (int.Parse(currency) * (long)Math.Pow(10, moneyString.Length-1-i+2) );
						//0의 값을 제외하고는 shooter에 _shooterList에 추가한다.
						if( moneyShooting < 100) continue; //100 미만은 배팅하지 않는다
						MoneyShooter _moneyShooter = table.GetMoneyShooter(_myPlayerInfo.info.sno);
						_shooterList.Add(_moneyShooter);
						_moneyShooter.onShootEndHandler += (MoneyShooter.OnShootEnd)DeleteShooter;
						//발사될 Pot을 지정해 준다.
						BaccaratPot targetPot = table.GetBaccaratPot( side,potNo );
						// The pot's receiver gets its chip handler set to accept player chips.
						_moneyShooter.targetReceiver = targetPot.GetPotReceiver(); //targetReceiver가 이미 할당되어 있으면 받을 수 없다.
						   _moneyShooter.targetReceiver.onReceveOneChipHandler = targetPot.OnReceiveOneChipFromPlayer;
						
						//현재 보유하고 있는 BaccaratBetting의 발사 Shooter의 위치와 값을 사용한다.
						Vector3 wpos = mirrorBetting.GetCoinTransform(moneyShooting).position ;
						_moneyShooter.transform.position = wpos;
						Utility.LocalZTo0( _moneyShooter.transform );
						//발사한다.
						_moneyShooter.ShootMoney( moneyShooting,  _myPlayerInfo.info.sno.ToString(), -1);
				}
		}
	
		private void ShootMoneyFromSeat( int side, int potNo, long money  )
		{
				BaccaratTable table = BaccaratTable.Instance;
				MoneyShooter _moneyShooter = table.GetMoneyShooter( _myPlayerInfo.info.sno );
				_shooterList.Add( _moneyShooter );
				_moneyShooter.onShootEndHandler += (MoneyShooter.OnShootEnd)DeleteShooter;
				//발사될 Pot을 지정해 준다.
				BaccaratPot targetPot = table.GetBaccaratPot( side,potNo );
				_moneyShooter.targetReceiver = targetPot.GetPotReceiver(); //targetReceiver가 이미 할당되어 있으면 받을 수 없다.
				_moneyShooter.targetReceiver.onReceveOneChipHandler = targetPot.OnReceiveOneChipFromPlayer;
		
				//플레이어 자리의 위치에서 발사한다.
				_moneyShooter.transform.position = this.transform.position;
				Utility.LocalZTo0( _moneyShooter.transform );
				//발사한다.
				_moneyShooter.ShootMoney( money,  _myPlayerInfo.info.sno.ToString(), -1);
				
		}

		private void ShootMoneyFromRandomPos( int side, int potNo, long money  )
		{
				BaccaratTable table = BaccaratTable.Instance;
				MoneyShooter _moneyShooter = table.GetMoneyShooter( _myPlayerInfo.info.sno );
				_shooterList.Add( _moneyShooter );
				_moneyShooter.onShootEndHandler += (MoneyShooter.OnShootEnd)DeleteShooter;
				//발사될 Pot을 지정해 준다.
				BaccaratPot targetPot = table.GetBaccaratPot( side, potNo );
				_moneyShooter.targetReceiver = targetPot.GetPotReceiver(); //targetReceiver가 이미 할당되어 있으면 받을 수 없다.
				_moneyShooter.targetReceiver.onReceveOneChipHandler = targetPot.OnReceiveOneChipFromPlayer;
		
				//현재 보유하고 있는 BaccaratPlayer의 위치에서부터 생성한다.
				_moneyShooter.transform.position = this.transform.position;
				Utility.LocalZTo0( _moneyShooter.transform );
				//발사한다.
				_moneyShooter.ShootMoney( money,  _myPlayerInfo.info.sno.ToString(), -1);
		}
	
		/// <summary>
		/// The local user's chips fly from the bet buttons, others from the seat; the pocket
		/// balance drops at once, without waiting for the chips.
		/// </summary>
		public void Bet( int side, int potNo, long money )
		{
				BaccaratTable table = BaccaratTable.Instance;
				ulong sno = _myPlayerInfo.info.sno;
				int sitNo = _myPlayerInfo.info.sitNo;
				bool isSeatPlayer = table.IsSeatPlayer( sitNo );
				bool isMine = table.IsMySNo (sno);
				if( isMine )
				{
						ShootMoneyFromBetButtons( side, potNo, money );
				}else
				{
						ShootMoneyFromSeat( side, potNo, money );
				}
				_myPlayerInfo.info.money -= money;
				playerUI.SetPocketMoney( _myPlayerInfo.info.money ); //pocket을 제하자
				UpdatePlayerBetInfo(_myPlayerInfo);//최대한 크게 베팅한 부분을 결정해서 표시해 주자.
				playerUI.DisplayPlayerBetInfo ( this );
				if( isMine && isSeatPlayer )
				{ //같은 돈을 표시해 줌
						BaccaratPlayer seatPlayer = table.GetMyStandingPlayer();
						seatPlayer.playerUI.SetPocketMoney(_myPlayerInfo.info.money);
						seatPlayer.playerUI.DisplayPlayerBetInfo( seatPlayer );
				}
		}
		//클리어 메시지를 받으면 UI로 처리하기.
		//벳팅 정보를 초기화 하고 UI를 없앤다
		public void ClearBet( long clearAmount ) //정보 없이 정해진 칩을 Pot에서 Player로 옮기는 효과를 사용한다.
		{
				BaccaratTable table = BaccaratTable.Instance;
				ulong sno = _myPlayerInfo.info.sno;
				int sitNo = _myPlayerInfo.info.sitNo;
				
				bool isSeatPlayer = table.IsSeatPlayer( sitNo );
				bool isMine = table.IsMySNo (sno);
				RewindMovingChips();
				
				//Shooting후 초기화 이므로 복사한 Temp를 이용해서 상태를  Stop하자
				MoneyShooter[] _copyShooterList = _shooterList.ToArray();
				foreach( MoneyShooter shooter in _copyShooterList)
				{
						shooter.Stop();
				}
				for( int i = 0; i < 5 ; i++ )
				{
						int potNo = GetPotNo(i);
						BaccaratPot refPot = table.GetBaccaratPot( i , potNo);
						refPot.ClearBet( this );
						//BaccaratTable에서 특정 플레이어의 potNo 정보 초기화
						table.ClearPotNo( sno, i, potNo );
				}

				//Bet정보 초기화	
				_myPlayerInfo.info.money += clearAmount;
				playerUI.SetPocketMoney( _myPlayerInfo.info.money );
				UpdatePlayerBetInfo(_myPlayerInfo);//최대한 크게 베팅한 부분을 결정해서 표시해 주자.
				playerUI.DisplayPlayerBetInfo (this);
				
				if( isMine && isSeatPlayer )
				{ //같은 돈을 표시해 줌
						BaccaratPlayer seatPlayer = table.GetMyStandingPlayer();
						seatPlayer.playerUI.SetPocketMoney(_myPlayerInfo.info.money);
						seatPlayer.playerUI.DisplayPlayerBetInfo( seatPlayer );
				}
				
		}
		/// <summary>
		/// Plays each sno-tagged tween in reverse and hides its target when it rewinds or pauses.
		/// </summary>
		public void RewindMovingChips()
		{
				// select the tweens with my sno as ID;
				List<Tween> archive = DOTween.TweensById(_myPlayerInfo.info.sno.ToString(), false);
				Func<Tween,Action> Stop = ( Tween t ) => {
						return () => { 
								t.Kill(false); ((Transform)t.target).gameObject.SetActive(false);} ;
					};
				if( archive != null )
				{
						foreach (Tween play in archive) 
				    {	
									play.PlayBackwards();
									// The id is cleared so a later lookup by sno does not catch
									// the rewinding tween again.
									play.SetId(null);
									TweenCallback a = new TweenCallback( Stop( play ) );
									play.OnRewind( a );
									play.OnPause(a);
									play.OnComplete(null);
				    }
				}
		}
		/// <summary>
		/// Hides and kills sno-tagged tweens at once, removing callbacks so none fire.
		/// </summary>
		public void DeleteMovingChips()
		{
				List<Tween> archive = DOTween.TweensById(_myPlayerInfo.info.sno.ToString(), false);
				if( archive != null )
				{
					foreach (Tween play in archive) 
					{
							((Transform)play.target).gameObject.SetActive(false);
							play.SetId(null);
							play.OnRewind(null);
							play.OnPause(null);
							play.OnComplete(null);
							play.OnKill(null);
							play.Kill(false);
					}
				}
		}
		//갑자기 나가는 경우를 대비해서 후에 활성화된 모든 샷터를 리셋(deactive)시켜 주자
		public void StopShooting()
		{
				foreach( MoneyShooter shooter in _shooterList )
				{
						shooter.gameObject.SetActive(false );
				}
				_shooterList.Clear();
		}
		/// <summary>
		/// The owner's list is found through _ownerSno; the shooter is always hidden even when no
		/// list exists.
		/// </summary>
		public static void DeleteShooter( MoneyShooter s )
		{
				List<MoneyShooter> shooterList =null;
				_shooterListMap.TryGetValue(s._ownerSno, out shooterList);
				if( shooterList == null )
				{
						DebugLog.Error( "DeleteShooter List is null" );
						s.gameObject.SetActive(false);
						return;
				}
				s.gameObject.SetActive(false);
				shooterList.Remove( s );
		}
		//Sit down요청을 날린다.
		public void OnClickSitDown( int seatNo )
		{
				XXP_BACCARAT_SitDown_C2R_1 sitDownInfo = new XXP_BACCARAT_SitDown_C2R_1();
				// Seat number is cast to sbyte for the request.
				sitDownInfo.seatNo = (sbyte)seatNo;
				BaccaratTable.Instance.SendXRO(sitDownInfo);
				ToastAnalyticsController.TraceEvent ("BACCARAT_TABLE", "SIT");

		}
		public int GetPotInfoIndex()
		{
				return _myPlayerInfo.winBet.potNo;
		}
	#endregion
		public int GetPotNo( int side )
		{
				return BaccaratTable.Instance.GetPotNo( _myPlayerInfo.info.sno, side );
		}
		public void ClearPotNo( int side, int potNo )
		{
				BaccaratTable.Instance.ClearPotNo( _myPlayerInfo.info.sno, side, potNo );
		}
}
