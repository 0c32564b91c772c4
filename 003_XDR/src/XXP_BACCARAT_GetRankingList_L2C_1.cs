/*
 * Serializes a single list of ranking entries. The stream holds an optional identifier, then a
 * big-endian element count, then each entry written with Serializer.SaveMessage. GetLength adds
 * four bytes for the count plus each entry's length, Save writes in that order, and Load clears
 * the list and reads back exactly the counted number of entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_BACCARAT_GetRankingList_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 67355514;

	private bool bSubMessageFlag;

	public List<_BACCARAT_LEAGUE_RANKING_INFO> rankingInfos = new List<_BACCARAT_LEAGUE_RANKING_INFO>();

	public XXP_BACCARAT_GetRankingList_L2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetRankingList_L2C_1"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += 4;
		foreach (var element in rankingInfos) nLength += Serializer.GetMessageLength(element);
		
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// For an empty list Save writes only the identifier, when the flag allows it, and a count
		// of 0.
		stream.Write(IPAddress.HostToNetworkOrder(rankingInfos.Count));
		foreach (var element in rankingInfos) Serializer.SaveMessage(stream, element);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetRankingList_L2C_1.Load() - Invalid message identifier"); }
		}
	
		// Clearing first means a second Load on the same instance holds only the newly read
		// entries.
		rankingInfos.Clear();
		int nsizerankingInfos_1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizerankingInfos_1 ; ++i) { _BACCARAT_LEAGUE_RANKING_INFO element = new _BACCARAT_LEAGUE_RANKING_INFO(); Serializer.LoadMessage(stream, element); rankingInfos.Add(element); }
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
