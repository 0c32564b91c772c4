/*
 * Carries league settings from the lobby server: six long values for chips and points per win,
 * loss and purchase, then a counted list of league entries. GetLength, Save and Load each handle
 * the six values and the list in one fixed order, and the stream layout depends on that order
 * staying the same in all three. The identifier is written, counted and checked only while the
 * sub-message flag is clear.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// League system info: chips and ranking points per win, loss and purchase, then the counted list
/// of league levels.
/// </summary>
public sealed class XXP_BACCARAT_GetLeagueInfo_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 12961130;

	private bool bSubMessageFlag;

	public long unitChipForWin;
	public long unitChipForLose;
	public long unitChipForPurchase;
	public long unitPointForWin;
	public long unitPointForLose;
	public long unitPointForPurchase;
	public List<_BACCARAT_LEAGUE_INFO> leagueInfos = new List<_BACCARAT_LEAGUE_INFO>();

	public XXP_BACCARAT_GetLeagueInfo_L2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetLeagueInfo_L2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		// The six values are sized in the same order that Save writes them and Load reads them
		// back.
		nLength += Serializer.GetLongLength(unitChipForWin);
		nLength += Serializer.GetLongLength(unitChipForLose);
		nLength += Serializer.GetLongLength(unitChipForPurchase);
		nLength += Serializer.GetLongLength(unitPointForWin);
		nLength += Serializer.GetLongLength(unitPointForLose);
		nLength += Serializer.GetLongLength(unitPointForPurchase);
		// Four bytes for the big-endian element count, then each entry's own length.
		nLength += 4;
		foreach (var element in leagueInfos) nLength += Serializer.GetMessageLength(element);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveLong(stream, unitChipForWin);
		Serializer.SaveLong(stream, unitChipForLose);
		Serializer.SaveLong(stream, unitChipForPurchase);
		Serializer.SaveLong(stream, unitPointForWin);
		Serializer.SaveLong(stream, unitPointForLose);
		Serializer.SaveLong(stream, unitPointForPurchase);
		stream.Write(IPAddress.HostToNetworkOrder(leagueInfos.Count));
		foreach (var element in leagueInfos) Serializer.SaveMessage(stream, element);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// An identifier other than nMsgID throws before any field is read, so none of this
			// instance's values change.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetLeagueInfo_L2C_1.Load() - Invalid message identifier"); }
		}
		unitChipForWin = Serializer.LoadLong(stream);
		unitChipForLose = Serializer.LoadLong(stream);
		unitChipForPurchase = Serializer.LoadLong(stream);
		unitPointForWin = Serializer.LoadLong(stream);
		unitPointForLose = Serializer.LoadLong(stream);
		unitPointForPurchase = Serializer.LoadLong(stream);
		// The old entries are dropped before the count is read; with a count of zero or below the
		// list stays empty.
		leagueInfos.Clear();
		int nsizeleagueInfos = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizeleagueInfos ; ++i) { _BACCARAT_LEAGUE_INFO element = new _BACCARAT_LEAGUE_INFO(); Serializer.LoadMessage(stream, element); leagueInfos.Add(element); }
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
