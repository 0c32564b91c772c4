using XDR;

/// <summary>
/// Log of the room (XRO) traffic that the lobby handles.
/// </summary>
public static class XROHandler
{
	/// <summary>
	/// Writes the message with all its fields to the log and the log file.
	/// </summary>
	public static void MakeLog(IMessage message)
	{
		if (message == null)
			return;
		Utility.MakeClassLog(message, 0, null, true);
	}
}
