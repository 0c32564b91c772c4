/*
 * Carries two lists from the lobby server: league-history summaries, then details. Each list is
 * sent as a big-endian element count followed by its elements, saved through Serializer.
 * GetLength, Save and Load walk the same fields in the same order, so a field added to one must be
 * added to all three. The identifier leads only while the sub-message flag is clear.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// League history: a counted list of per-level summaries, then a counted list of per-season
/// results.
/// </summary>
public sealed class XXP_BACCARAT_GetLeagueHistory_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 130720618;

	private bool bSubMessageFlag;

	public List<_BACCARAT_LEAGUE_HISTORY_SUMMARY> summaryList = new List<_BACCARAT_LEAGUE_HISTORY_SUMMARY>();
	public List<_BACCARAT_LEAGUE_HISTORY_DETAIL> detailList = new List<_BACCARAT_LEAGUE_HISTORY_DETAIL>();

	public XXP_BACCARAT_GetLeagueHistory_L2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetLeagueHistory_L2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		// Four bytes for the count that Save writes as a big-endian int ahead of the summaries; an
		// empty list costs just these.
		nLength += 4;
		foreach (var element in summaryList) nLength += Serializer.GetMessageLength(element);
		nLength += 4;
		foreach (var element in detailList) nLength += Serializer.GetMessageLength(element);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		stream.Write(IPAddress.HostToNetworkOrder(summaryList.Count));
		foreach (var element in summaryList) Serializer.SaveMessage(stream, element);
		stream.Write(IPAddress.HostToNetworkOrder(detailList.Count));
		foreach (var element in detailList) Serializer.SaveMessage(stream, element);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetLeagueHistory_L2C_1.Load() - Invalid message identifier"); }
		}
		// Clearing first means a reused instance holds only what this stream carries; a count of
		// zero or below leaves the list empty.
		summaryList.Clear();
		int nsizesummaryList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizesummaryList ; ++i) { _BACCARAT_LEAGUE_HISTORY_SUMMARY element = new _BACCARAT_LEAGUE_HISTORY_SUMMARY(); Serializer.LoadMessage(stream, element); summaryList.Add(element); }
		detailList.Clear();
		// The detail count is read only after every summary has been loaded, matching the order in
		// which Save writes them.
		int nsizedetailList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizedetailList ; ++i) { _BACCARAT_LEAGUE_HISTORY_DETAIL element = new _BACCARAT_LEAGUE_HISTORY_DETAIL(); Serializer.LoadMessage(stream, element); detailList.Add(element); }
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
