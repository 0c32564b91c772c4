using System;
using System.IO;
using System.Linq;

namespace XDR
{
	/// <summary>
	/// Turns the bytes of a message that travel inside another message (with the class name beside
	/// them) back into that message. The bytes are the message as it saves itself, identifier first.
	/// </summary>
	public static class XDRPacketSerializer
	{
		/// <summary>
		/// Null when no message class of this assembly has that name; throws XDRException when the
		/// bytes hold another message.
		/// </summary>
		public static IMessage GetMessage(string className, byte[] bytes)
		{
			Type type = typeof(XDRPacketSerializer).Assembly.GetTypes().FirstOrDefault(
				t => t.Name == className && typeof(IMessage).IsAssignableFrom(t) && !t.IsAbstract);
			if (type == null || bytes == null) return null;

			IMessage message = (IMessage)Activator.CreateInstance(type);
			using (var reader = new BinaryReader(new MemoryStream(bytes)))
			{
				message.Load(reader);
			}
			return message;
		}
	}
}
