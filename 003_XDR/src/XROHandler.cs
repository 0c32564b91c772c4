using XDR;

/// <summary>
/// Log of the room (XRO) traffic that the lobby handles.
/// </summary>
public static class XROHandler
{
	/// <summary>
	/// Writes the message with all its fields to the log.
	/// </summary>
	public static void MakeLog(IMessage message)
	{
		if (message == null)
			return;
		Utility.MakeClassLog(message);
	}
}
