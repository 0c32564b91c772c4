/*
 * Carries a short contentType followed by mailNo, senderUserNo, chip and carat as 64-bit values,
 * serialized in that order after an optional big-endian identifier. The sub-message flag governs
 * the identifier identically in GetLength, Save and Load, and the three methods must keep the
 * field order in step.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_TakeAttachFromReceivedMail_L2C_2 : IMessage
{
	//constant identifier
	public const int nMsgID = 82676298;

	//subMessage flag
	private bool bSubMessageFlag;

	public short contentType;
	public long mailNo;
	public long senderUserNo;
	public long chip;
	public long carat;

				
	public XXP_CASINO_TakeAttachFromReceivedMail_L2C_2()
	{
		this.bSubMessageFlag = false;

	}

	public override int GetID()
	{
		return nMsgID;
	}
		
	public override string GetName()
	{
		return "XXP_CASINO_TakeAttachFromReceivedMail_L2C_2";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(nMsgID);
		}

		// contentType is sized first because Save writes it ahead of the four longs.
		nLength += Translator.Serializer.GetShortLength(this.contentType);
		nLength += Translator.Serializer.GetLongLength(this.mailNo);
		nLength += Translator.Serializer.GetLongLength(this.senderUserNo);
		nLength += Translator.Serializer.GetLongLength(this.chip);
		nLength += Translator.Serializer.GetLongLength(this.carat);

		return nLength;
	}
		
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Writing contentType first shifts every long after it, so Load must read the short before
		// mailNo.
		Translator.Serializer.SaveShort(stream, this.contentType);
		Translator.Serializer.SaveLong(stream, this.mailNo);
		Translator.Serializer.SaveLong(stream, this.senderUserNo);
		Translator.Serializer.SaveLong(stream, this.chip);
		Translator.Serializer.SaveLong(stream, this.carat);

	}
		
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			// A wrong identifier throws XDRException before any field is touched.
			if (nMsgId != nMsgID)
			{
				throw new XDRException("XXP_CASINO_TakeAttachFromReceivedMail_L2C_2.Load() - Invalid message identifier");
			}
		}

		// Fields are restored in write order: the short, then the four longs.
		this.contentType = Translator.Serializer.LoadShort(stream);
		this.mailNo = Translator.Serializer.LoadLong(stream);
		this.senderUserNo = Translator.Serializer.LoadLong(stream);
		this.chip = Translator.Serializer.LoadLong(stream);
		this.carat = Translator.Serializer.LoadLong(stream);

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
