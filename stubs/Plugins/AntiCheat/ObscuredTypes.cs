// Stand-in for Anti-Cheat Toolkit's obscured types (CodeStage.AntiCheat.ObscuredTypes): ObscuredInt and ObscuredLong
// hold their value and convert to and from int / long. See README.md.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		readonly int value;

		ObscuredInt(int value) { this.value = value; }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt value) { return value.value; }

		public override string ToString() { return value.ToString(); }
	}

	public struct ObscuredLong
	{
		readonly long value;

		ObscuredLong(long value) { this.value = value; }

		public static implicit operator ObscuredLong(long value) { return new ObscuredLong(value); }
		public static implicit operator long(ObscuredLong value) { return value.value; }

		public override string ToString() { return value.ToString(); }
	}
}
