/// <summary>
/// The action badge of a poker seat; the value is the badge's sprite index. Blinds and antes all
/// show the BigBlind badge, a bet shows the Raise badge.
/// </summary>
public enum ActionType
{
	Check,
	Call,
	Raise,
	Fold,
	BigBlind,
	AllIn,
}
