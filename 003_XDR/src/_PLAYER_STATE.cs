/// <summary>
/// A baccarat player's state byte: 1 is disconnected (see XXP_BACCARAT_Player_State_Change_R2C_1).
/// </summary>
public enum _PLAYER_STATE
{
	STATE_DISCONNECT_ = 1,
}
