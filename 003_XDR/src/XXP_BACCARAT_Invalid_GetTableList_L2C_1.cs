/*
 * Serializes a single Int32 error field. Save writes it after the big-endian message identifier
 * unless the sub-message flag is set, and Load reads it back after checking that identifier.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_BACCARAT_Invalid_GetTableList_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 265754106;

	private bool bSubMessageFlag;

	public Int32 error;

	public XXP_BACCARAT_Invalid_GetTableList_L2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_Invalid_GetTableList_L2C_1"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		
		// With the flag set, the length is only the size of error itself.
		nLength += Serializer.GetIntLength(error);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, error);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Throws XDRException when the stream holds a different identifier, leaving error
			// unchanged.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_Invalid_GetTableList_L2C_1.Load() - Invalid message identifier"); }
		}
	
		error = Serializer.LoadInt(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
