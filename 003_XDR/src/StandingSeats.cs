using UnityEngine;

public class StandingSeats : MonoBehaviour
{
	#region PUBLIC MEMBERS

	public BaccaratPlayer _myStandingPlayer;

	public OtherPlayerStandingSeat _otherPlayerStandingSeat;

	public BaccaratObserverPanel _observerPanel;

	#endregion // PUBLIC MEMBERS

	#region METHOD

	//플레이어 좌석에 플레이어 정보를 저장합니다.
	public void AddPlayer()
	{
		// This only forwards to other players. _myStandingPlayer is not touched here.
		AddOtherPlayer();
	}

	//플레이어 자신을 제외한 플레이어들의 정보를 저장합니다.
	public void AddOtherPlayer()
	{
		_otherPlayerStandingSeat.AddPlayer(12);
	}
	#endregion // METHOD
}
