/*
 * Carries a single signed-byte vipClass behind the optional message identifier. GetLength adds the
 * identifier's int length only when bSubMessageFlag is false, then the sbyte length. Save and Load
 * write and read in that same order, and Load throws XDRException when the identifier does not
 * match.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_VIPClassDegrade_L2C_2 : IMessage
{
	public const int nMsgID = 47478218;

	private bool bSubMessageFlag;

	/// <summary>
	/// Stored as an sbyte, so it can carry values from -128 to 127.
	/// </summary>
	public sbyte vipClass;

	public XXP_CASINO_VIPClassDegrade_L2C_2()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 47478218;
	}

	public override string GetName()
	{
		return "XXP_CASINO_VIPClassDegrade_L2C_2";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(47478218);
		}
		return length + Serializer.GetSByteLength(this.vipClass);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(47478218));
		}
		Serializer.SaveSByte(stream, this.vipClass);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != 47478218)
			{
				throw new XDRException("XXP_CASINO_VIPClassDegrade_L2C_2.Load() - Invalid message identifier");
			}
		}
		this.vipClass = Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
