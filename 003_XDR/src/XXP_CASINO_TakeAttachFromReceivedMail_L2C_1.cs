/*
 * Carries mailNo, senderUserNo, chip and carat as 64-bit values and serializes them in that order,
 * preceded by a big-endian identifier unless the sub-message flag is set. GetLength, Save and Load
 * follow the same sequence, so they must be changed together.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_TakeAttachFromReceivedMail_L2C_1 : IMessage
{
	//constant identifier
	public const int nMsgID = 117579098;

	//subMessage flag
	private bool bSubMessageFlag;

	public long mailNo;
	public long senderUserNo;
	public long chip;
	public long carat;

				
	public XXP_CASINO_TakeAttachFromReceivedMail_L2C_1()
	{
		this.bSubMessageFlag = false;

	}

	public override int GetID()
	{
		return nMsgID;
	}
		
	public override string GetName()
	{
		return "XXP_CASINO_TakeAttachFromReceivedMail_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(nMsgID);
		}

		// The sum covers exactly the bytes Save emits: the optional identifier plus four long
		// fields.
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

		Translator.Serializer.SaveLong(stream, this.mailNo);
		Translator.Serializer.SaveLong(stream, this.senderUserNo);
		Translator.Serializer.SaveLong(stream, this.chip);
		Translator.Serializer.SaveLong(stream, this.carat);

	}
		
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// The identifier is converted back from big-endian before comparing with nMsgID; a
			// mismatch throws XDRException before any field is read.
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nMsgId != nMsgID)
			{
				throw new XDRException("XXP_CASINO_TakeAttachFromReceivedMail_L2C_1.Load() - Invalid message identifier");
			}
		}

		// Read order must match Save: mailNo, senderUserNo, chip, carat.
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
