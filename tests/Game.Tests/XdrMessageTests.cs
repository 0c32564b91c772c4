/*
 * Checks that XDR message classes write and read back the same bytes: Save writes a message
 * through a BinaryWriter into memory, Load reads those bytes into a fresh instance, and GetLength
 * must equal the count of bytes written. One test fills a mail message by hand and checks each
 * field. Another feeds the bytes through a stream that hands over only a few at a time. A third
 * loads bytes saved by a different message class and expects XDRException. The broadest test finds
 * message classes by reflection, fills each with Fill, and collects failures per type before
 * asserting once.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using XDR;
using Xunit;

namespace Game.Tests
{
	public class XdrMessageTests
	{
		static byte[] Save(IMessage message)
		{
			var memory = new MemoryStream();
			var writer = new BinaryWriter(memory);
			message.Save(writer);
			// Flush so anything the writer still holds reaches the MemoryStream before its bytes
			// are copied out.
			writer.Flush();
			return memory.ToArray();
		}

		[Fact]
		public void MessageWithListOfSubMessagesSavesAndLoadsBack()
		{
			// The values go past the int range (5000000000, 1L << 40) and include negatives, so
			// the 64-bit and signed encodings are both exercised.
			var sent = new XXP_CASINO_GetAllOfReceivedMails_L2C_1 { totalCount = 3, receivedChip = 5000000000L, receivedCarat = -7 };
			sent.receivedMails.Add(new XXP_CASINO_MailKeys_1 { useNo = 1L << 40, mailNo = 11 });
			sent.receivedMails.Add(new XXP_CASINO_MailKeys_1 { useNo = 2, mailNo = 12 });
			sent.failedMails.Add(new XXP_CASINO_MailKeys_1 { useNo = 3, mailNo = -13 });

			int length = sent.GetLength();
			byte[] bytes = Save(sent);
			Assert.Equal(length, bytes.Length);
			Assert.Equal(new byte[] { 0x09, 0x4C, 0xFA, 0x0A }, bytes.Take(4).ToArray()); // 156039690, big-endian

			var received = new XXP_CASINO_GetAllOfReceivedMails_L2C_1();
			received.Load(new BinaryReader(new MemoryStream(bytes)));
			Assert.Equal(3, received.totalCount);
			Assert.Equal(5000000000L, received.receivedChip);
			Assert.Equal(-7, received.receivedCarat);
			Assert.Equal(new[] { 1L << 40, 2L }, received.receivedMails.Select(m => m.useNo));
			Assert.Equal(new[] { 11, 12 }, received.receivedMails.Select(m => m.mailNo));
			// Nothing was added to limitOverMails, so this shows that an empty list comes back
			// empty.
			Assert.Empty(received.limitOverMails);
			Assert.Equal(-13, received.failedMails.Single().mailNo);
		}

		// A message read from a stream that hands its bytes over a few at a time, as a network does; a char counted as
		// it is written.
		[Fact]
		public void SerializerReadsAStringDeliveredInPiecesAndCountsACharAsWritten()
		{
			byte[] bytes = Save(new XXP_CASINO_FindUser_C2L_1 { nickName = "somebody", offset = 30, count = 10 });
			var received = new XXP_CASINO_FindUser_C2L_1();
			// Reads of the string here span several Read calls, so Load must keep reading until
			// each value is complete.
			received.Load(new BinaryReader(new Trickle(bytes)));
			Assert.Equal("somebody", received.nickName);
			Assert.Equal(30, received.offset);
			Assert.Equal(10, received.count);

			var memory = new MemoryStream();
			var writer = new BinaryWriter(memory);
			XDR.Translator.Serializer.SaveChar(writer, 'A');
			writer.Flush();
			// GetCharLength must match what SaveChar writes; otherwise GetLength for messages with
			// char fields would differ from what Save writes.
			Assert.Equal(memory.Length, XDR.Translator.Serializer.GetCharLength('A'));
		}

		// at most three bytes a read
		class Trickle : Stream
		{
			readonly MemoryStream bytes;
			public Trickle(byte[] data) { bytes = new MemoryStream(data); }
			/// <summary>
			/// Each read is capped at three bytes; near the end the MemoryStream may return fewer,
			/// and 0 once it is used up.
			/// </summary>
			public override int Read(byte[] buffer, int offset, int count) { return bytes.Read(buffer, offset, Math.Min(count, 3)); }
			public override bool CanRead { get { return true; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return false; } }
			public override long Length { get { throw new NotSupportedException(); } }
			public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
			public override void Flush() { }
			public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
			public override void SetLength(long value) { throw new NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		}

		[Fact]
		public void LoadingAnotherMessagesIdentifierThrows()
		{
			byte[] bytes = Save(new XXP_CASINO_FindUser_C2L_1 { nickName = "x" });
			var other = new XXP_CASINO_FindUser_C2L_2();
			// Bytes saved by the C2L_1 class must be refused by the C2L_2 class rather than read
			// as its own fields.
			Assert.Throws<XDRException>(() => other.Load(new BinaryReader(new MemoryStream(bytes))));
		}

		// Every message class of the game saves and loads its own bytes.
		[Fact]
		public void EveryMessageClassLoadsWhatItSaves()
		{
			// Only concrete IMessage types with a public parameterless constructor are kept,
			// because Activator.CreateInstance below needs one.
			var types = typeof(XXP_CASINO_MailKeys_1).Assembly.GetTypes()
				.Where(t => typeof(IMessage).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
				.ToList();
			// Guards against reflection finding too few types, which would let the loop pass with
			// little checked.
			Assert.True(types.Count > 500, "message classes found: " + types.Count);
			var failures = new System.Collections.Generic.List<string>();
			foreach (var type in types)
			{
				try
				{
					var sent = (IMessage)Fill(type, 1);
					int length = sent.GetLength();
					byte[] bytes = Save(sent);
					if (length != bytes.Length)
						failures.Add(type.Name + ": GetLength " + length + " but " + bytes.Length + " bytes written");
					var received = (IMessage)Activator.CreateInstance(type);
					var stream = new MemoryStream(bytes);
					received.Load(new BinaryReader(stream));
					// The position is checked first: without it, a Load that stops short would
					// leave unread bytes unnoticed. Only after that do the re-saved bytes compare
					// field values.
					if (stream.Position != bytes.Length)
						failures.Add(type.Name + ": Load read " + stream.Position + " of " + bytes.Length + " bytes");
					else if (!Save(received).SequenceEqual(bytes))
						failures.Add(type.Name + ": loaded fields differ from the saved ones");
				}
				catch (Exception e)
				{
					// Each type's exception is recorded so that one failing class doesn't hide the
					// others.
					failures.Add(type.Name + ": " + e.GetType().Name + " " + e.Message);
				}
			}
			Assert.True(failures.Count == 0, string.Join("\n", failures));
		}

		// Gives every public field of a message a distinct value; lists get two elements.
		static object Fill(Type type, int seed)
		{
			// Each field gets the next seed through ++seed, so neighbouring fields differ. For
			// example, Fill(type, 1) gives the first field 2 and the second 3, which lets swapped
			// fields show up.
			if (type == typeof(string)) return "s" + seed;
			if (type == typeof(bool)) return seed % 2 == 1;
			if (type == typeof(double)) return seed + 0.5;
			if (type == typeof(float)) return seed + 0.25f;
			// The enum value is picked by index: with three members and seed 4, it takes index 1.
			if (type.IsEnum) return Enum.GetValues(type).GetValue(seed % Enum.GetValues(type).Length);
			// seed % 100 + 1 stays between 1 and 100, so the value fits even byte and sbyte; seed
			// 150 gives 51.
			if (type.IsPrimitive) return Convert.ChangeType(seed % 100 + 1, type);
			if (type == typeof(byte[])) return new byte[] { (byte)seed, 0, 255 };
			var value = Activator.CreateInstance(type);
			if (value is IList list)
			{
				// The list is taken to be generic, and its element type is its first type
				// argument.
				var element = type.GetGenericArguments()[0];
				list.Add(Fill(element, seed + 1));
				list.Add(Fill(element, seed + 2));
				return value;
			}
			foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Readonly fields keep the value the constructor gave them. IMessage-typed fields
				// are skipped because an interface can't be created.
				if (field.IsInitOnly) continue;
				if (field.FieldType == typeof(IMessage)) continue;
				field.SetValue(value, Fill(field.FieldType, ++seed));
			}
			return value;
		}
	}
}
