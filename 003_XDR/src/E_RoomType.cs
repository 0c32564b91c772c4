/// <summary>
/// Room type of an XR room ID; the same numbers as ROOM_ID_TYKPE.
/// </summary>
public enum E_RoomType
{
	RT_BACCARAT = 5,
}
