namespace XDR
{
	/// <summary>
	/// Base of every XDR message: its identifier and name, the byte length of its body, and how it
	/// saves itself to and loads itself from a stream. A message nested in another (a sub-message)
	/// is written without its identifier.
	/// </summary>
	public abstract class IMessage
	{
		public abstract int GetID();
		public abstract string GetName();
		public abstract int GetLength();
		public abstract void Save(System.IO.BinaryWriter stream);
		public abstract void Load(System.IO.BinaryReader stream);
		public abstract void SetSubMessageFlag(bool bSubMessageFlag);
		public abstract bool GetSubMessageFlag();
	}

	/// <summary>
	/// Thrown when a stream does not hold the message that is being loaded.
	/// </summary>
	public class XDRException : System.Exception
	{
		public XDRException(string message) : base(message)
		{
		}
	}
}
