/*
 * Carries one page of mails (pageNo, totalCount and a list of XXP_CASINO_Mail_1) and serializes it
 * after an optional identifier header. Save writes the counters, the list length as a big-endian
 * Int32, then each mail via SaveMessage; Load reads the same sequence, and GetLength must mirror
 * Save byte for byte.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_CASINO_GetReceivedMails_L2C_1 : IMessage
{
	//constant identifier
	public const int nMsgID = 220945274;

	//subMessage flag
	private bool bSubMessageFlag;

	public uint pageNo;
	public uint totalCount;

	public List<XXP_CASINO_Mail_1> mails = new List<XXP_CASINO_Mail_1>();
				
	public XXP_CASINO_GetReceivedMails_L2C_1()
	{
		this.bSubMessageFlag = false;

	}

	public override int GetID()
	{
		return nMsgID;
	}
		
	public override string GetName()
	{
		return "XXP_CASINO_GetReceivedMails_L2C_1";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(nMsgID);
		}

		nLength += Translator.Serializer.GetUIntLength(this.pageNo);
		nLength += Translator.Serializer.GetUIntLength(this.totalCount);

		// Four bytes for the element count, which Save writes directly with stream.Write(int)
		// rather than through the serializer.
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

		Translator.Serializer.SaveUInt(stream, this.pageNo);
		Translator.Serializer.SaveUInt(stream, this.totalCount);

		// The count precedes the elements; two mails give bytes 00 00 00 02 before the first mail.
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
				throw new XDRException("XXP_CASINO_GetReceivedMails_L2C_1.Load() - Invalid message identifier");
			}
		}

		this.pageNo = Translator.Serializer.LoadUInt(stream);
		this.totalCount = Translator.Serializer.LoadUInt(stream);

		// Cleared so that loading into a reused instance replaces, rather than appends to, earlier
		// mails.
		this.mails.Clear();
		
		// A zero or negative count yields an empty list because the loop below does not run.
		int nNumOfMails = IPAddress.NetworkToHostOrder(stream.ReadInt32());
						
		for (int i = 0; i < nNumOfMails; ++i)
		{
			XXP_CASINO_Mail_1 mails_Element = new XXP_CASINO_Mail_1();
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
