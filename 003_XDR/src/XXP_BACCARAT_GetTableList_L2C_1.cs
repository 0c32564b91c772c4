/*
 * Serializes a page of table entries: three scalar fields (type, isLast and offset) followed by a
 * counted list of nested room entries. GetLength, Save and Load handle the scalars before the
 * list, in the same order. The list is a big-endian count followed by the elements back to back.
 * Load checks the identifier unless the sub-message flag is set, then replaces the list contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_BACCARAT_GetTableList_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 55371882;

	private bool bSubMessageFlag;

	public Int32 type;
	public Boolean isLast;
	public Int32 offset;
	public List<_BACCARAT_ROOMINFO> tableInfos = new List<_BACCARAT_ROOMINFO>();

	public XXP_BACCARAT_GetTableList_L2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetTableList_L2C_1"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += Serializer.GetIntLength(type);
		nLength += Serializer.GetBooleanLength(isLast);
		nLength += Serializer.GetIntLength(offset);
		
		// Four bytes for the count that Save writes directly with stream.Write, not through
		// Serializer, plus each room entry's length.
		nLength += 4;
		foreach (var element in tableInfos) nLength += Serializer.GetMessageLength(element);
		
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// The three scalars come before the list count, so a reader must consume all of them
		// before it reaches the count.
		Serializer.SaveInt(stream, type);
		Serializer.SaveBoolean(stream, isLast);
		Serializer.SaveInt(stream, offset);
		
		stream.Write(IPAddress.HostToNetworkOrder(tableInfos.Count));
		foreach (var element in tableInfos) Serializer.SaveMessage(stream, element);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetTableList_L2C_1.Load() - Invalid message identifier"); }
		}
	
		type = Serializer.LoadInt(stream);
		isLast = Serializer.LoadBoolean(stream);
		offset = Serializer.LoadInt(stream);
		
		// The old entries are dropped before reading, so the list holds only this page's rooms; a
		// count of 0 leaves it empty.
		tableInfos.Clear();
		int nsizetableInfos_1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizetableInfos_1 ; ++i) { _BACCARAT_ROOMINFO element = new _BACCARAT_ROOMINFO(); Serializer.LoadMessage(stream, element); tableInfos.Add(element); }
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
