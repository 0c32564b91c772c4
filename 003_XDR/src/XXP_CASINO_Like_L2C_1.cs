/*
 * Implements a message with no payload: its encoding is only the identifier header, and even that
 * is left out when the sub-message flag is set. GetLength, Save and Load all branch on that one
 * flag, so with the flag set the length is zero, Save writes nothing and Load reads nothing.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_CASINO_Like_L2C_1 : IMessage
{
	public const int nMsgID = 195556122;

	private bool bSubMessageFlag;

	public XXP_CASINO_Like_L2C_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_CASINO_Like_L2C_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_CASINO_Like_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_CASINO_Like_L2C_1.nMsgID);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_CASINO_Like_L2C_1.nMsgID));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			// The identifier is the only content, so this check is all that Load does.
			int msg_id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg_id != XXP_CASINO_Like_L2C_1.nMsgID)
			{
				throw new XDRException("XXP_CASINO_Like_L2C_1.Load() - Invalid message identifier");
			}
		}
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
