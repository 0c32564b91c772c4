/*
 * Holds a short contentType and an unsigned mail count and serializes them in that order behind an
 * optional identifier header. The sub-message flag decides in GetLength, Save and Load alike
 * whether the four-byte big-endian nMsgID comes first, so a reader must set the flag the same way
 * the writer did.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_GetNewMailCount_L2C_2 : IMessage
{
	//constant identifier
	public const int nMsgID = 137823498;

	//subMessage flag
	private bool bSubMessageFlag;

	public short contentType;
	public uint newMailCount;

				
	public XXP_CASINO_GetNewMailCount_L2C_2()
	{
		this.bSubMessageFlag = false;

	}

	public override int GetID()
	{
		return nMsgID;
	}
		
	public override string GetName()
	{
		return "XXP_CASINO_GetNewMailCount_L2C_2";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(nMsgID);
		}

		// Field sizes are added in the same order Save writes them: contentType, then
		// newMailCount.
		nLength += Translator.Serializer.GetShortLength(this.contentType);
		nLength += Translator.Serializer.GetUIntLength(this.newMailCount);

		return nLength;
	}
		
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Load reads these back in this exact order; swapping them would misread both fields.
		Translator.Serializer.SaveShort(stream, this.contentType);
		Translator.Serializer.SaveUInt(stream, this.newMailCount);

	}
		
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// A mismatched identifier throws XDRException and leaves both fields unchanged.
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nMsgId != nMsgID)
			{
				throw new XDRException("XXP_CASINO_GetNewMailCount_L2C_2.Load() - Invalid message identifier");
			}
		}

		this.contentType = Translator.Serializer.LoadShort(stream);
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
