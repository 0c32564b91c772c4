/*
 * Carries a single unsigned mail count and turns it into bytes and back through the IMessage
 * contract. GetLength, Save and Load all branch on the same sub-message flag, so the four-byte
 * big-endian identifier is counted, written and checked together or not at all.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_GetNewMailCount_L2C_1 : IMessage
{
	//constant identifier
	public const int nMsgID = 39088810;

	//subMessage flag
	private bool bSubMessageFlag;

	public uint newMailCount;

				
	public XXP_CASINO_GetNewMailCount_L2C_1()
	{
		this.bSubMessageFlag = false;

	}

	public override int GetID()
	{
		return nMsgID;
	}
		
	public override string GetName()
	{
		return "XXP_CASINO_GetNewMailCount_L2C_1";
	}

	public override int GetLength()
	{
		// Sums the optional identifier size and the count size, matching exactly what Save writes.
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(nMsgID);
		}

		nLength += Translator.Serializer.GetUIntLength(this.newMailCount);

		return nLength;
	}
		
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Translator.Serializer.SaveUInt(stream, this.newMailCount);

	}
		
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// The identifier is read big-endian; any value other than nMsgID aborts with
			// XDRException before the count is read.
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nMsgId != nMsgID)
			{
				throw new XDRException("XXP_CASINO_GetNewMailCount_L2C_1.Load() - Invalid message identifier");
			}
		}

		this.newMailCount = Translator.Serializer.LoadUInt(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
