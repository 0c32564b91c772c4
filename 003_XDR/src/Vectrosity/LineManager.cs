using UnityEngine;

namespace Vectrosity
{
	/// EndCap: Whether lines will have end caps on the front, back, both, mirrored, or neither
	public enum EndCap { Front, Both, Mirror, Back, None }

	/// Brightness: Where the line color should be modified
	public enum Brightness { Fog, None }

	/// Joins: Determines how the lines are joined together.
	public enum Joins { Fill, Weld, None }

	/// LineType: Lines can be continuous (joined end-to-end) or discrete (each pair of points is its own segment)
	public enum LineType { Continuous, Discrete }

	/// Visibility: Controls the visibility of a line, can be dynamic (toggles on/off), static (invisible when off), always visible, or off (static, invisible).
	public enum Visibility { Dynamic, Static, Always, None }
}
