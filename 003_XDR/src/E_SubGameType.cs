/// <summary>
/// Sub-type of an XR room ID. Baccarat rooms, normal and VIP tables alike, are sub-type 1.
/// </summary>
public enum E_SubGameType
{
	STGT_VIP = 1,
}
