/*
 * Serializes a page of mails preceded by a short contentType: contentType, pageNo, totalCount, a
 * big-endian Int32 mail count, then each XXP_CASINO_Mail_3 via SaveMessage. GetLength, Save and
 * Load walk the fields in that same order and skip the identifier header together when the
 * sub-message flag is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_GetReceivedMails_L2C_4 : IMessage
{
	//constant identifier
	public const int nMsgID = 184608346;

	//subMessage flag
	private bool bSubMessageFlag;

	public short contentType;
	public uint pageNo;
	public uint totalCount;

	public List<XXP_CASINO_Mail_3> mails = new List<XXP_CASINO_Mail_3>();
				
	public XXP_CASINO_GetReceivedMails_L2C_4()
	{
		this.bSubMessageFlag = false;

	}

	public override int GetID()
	{
		return nMsgID;
	}
		
	public override string GetName()
	{
		return "XXP_CASINO_GetReceivedMails_L2C_4";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(nMsgID);
		}

		// contentType is counted first because Save writes it first; with two mails and the flag
		// clear, the total is identifier + contentType + pageNo + totalCount + 4 + both mail
		// lengths.
		nLength += Translator.Serializer.GetShortLength(this.contentType);
		nLength += Translator.Serializer.GetUIntLength(this.pageNo);
		nLength += Translator.Serializer.GetUIntLength(this.totalCount);

		nLength += 4;
		
		foreach (IMessage mails_Element in this.mails)
		{
			nLength += Translator.Serializer.GetMessageLength(mails_Element);
		}

		return nLength;
	}
		
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Translator.Serializer.SaveShort(stream, this.contentType);
		Translator.Serializer.SaveUInt(stream, this.pageNo);
		Translator.Serializer.SaveUInt(stream, this.totalCount);

		// The count goes out big-endian so Load's NetworkToHostOrder recovers it on any host.
		stream.Write(IPAddress.HostToNetworkOrder(this.mails.Count));
		
		foreach (IMessage mails_Element in this.mails)
		{
			Translator.Serializer.SaveMessage(stream, mails_Element);
		}

	}
		
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if (nMsgId != nMsgID)
			{
				// Thrown before any field is read, so the instance keeps its earlier values and
				// mails.
				throw new XDRException("XXP_CASINO_GetReceivedMails_L2C_4.Load() - Invalid message identifier");
			}
		}

		this.contentType = Translator.Serializer.LoadShort(stream);
		this.pageNo = Translator.Serializer.LoadUInt(stream);
		this.totalCount = Translator.Serializer.LoadUInt(stream);

		// Reset before reading so a reused instance does not accumulate mails.
		this.mails.Clear();
		
		// Zero or negative counts leave the list empty.
		int nNumOfMails = IPAddress.NetworkToHostOrder(stream.ReadInt32());
						
		for (int i = 0; i < nNumOfMails; ++i)
		{
			XXP_CASINO_Mail_3 mails_Element = new XXP_CASINO_Mail_3();
			Translator.Serializer.LoadMessage(stream, mails_Element);
			
			this.mails.Add(mails_Element);
		}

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
