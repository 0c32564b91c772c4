/*
 * Carries five signed 64-bit values (recipientUserNo, chipSent, chipDeducted, caratSent,
 * caratDeducted) and serializes them in that fixed order after an optional big-endian identifier.
 * The sub-message flag is consulted the same way in GetLength, Save and Load, so writer and reader
 * must agree on it or every field shifts by the identifier's four bytes.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_SendMail_L2C_1 : IMessage
{
	//constant identifier
	public const int nMsgID = 177492826;

	//subMessage flag
	private bool bSubMessageFlag;

	public long recipientUserNo;
	public long chipSent;
	public long chipDeducted;
	public long caratSent;
	public long caratDeducted;

				
	public XXP_CASINO_SendMail_L2C_1()
	{
		this.bSubMessageFlag = false;

	}

	public override int GetID()
	{
		return nMsgID;
	}
		
	public override string GetName()
	{
		return "XXP_CASINO_SendMail_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(nMsgID);
		}

		// Sizes are summed in the order Save writes the fields; any new field needs the same slot
		// in GetLength, Save and Load.
		nLength += Translator.Serializer.GetLongLength(this.recipientUserNo);
		nLength += Translator.Serializer.GetLongLength(this.chipSent);
		nLength += Translator.Serializer.GetLongLength(this.chipDeducted);
		nLength += Translator.Serializer.GetLongLength(this.caratSent);
		nLength += Translator.Serializer.GetLongLength(this.caratDeducted);

		return nLength;
	}
		
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			// HostToNetworkOrder puts the most significant byte first, matching the
			// NetworkToHostOrder in Load.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Translator.Serializer.SaveLong(stream, this.recipientUserNo);
		Translator.Serializer.SaveLong(stream, this.chipSent);
		Translator.Serializer.SaveLong(stream, this.chipDeducted);
		Translator.Serializer.SaveLong(stream, this.caratSent);
		Translator.Serializer.SaveLong(stream, this.caratDeducted);

	}
		
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// The identifier check runs first, so a mismatched message leaves all five fields
			// untouched.
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nMsgId != nMsgID)
			{
				throw new XDRException("XXP_CASINO_SendMail_L2C_1.Load() - Invalid message identifier");
			}
		}

		this.recipientUserNo = Translator.Serializer.LoadLong(stream);
		this.chipSent = Translator.Serializer.LoadLong(stream);
		this.chipDeducted = Translator.Serializer.LoadLong(stream);
		this.caratSent = Translator.Serializer.LoadLong(stream);
		this.caratDeducted = Translator.Serializer.LoadLong(stream);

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
