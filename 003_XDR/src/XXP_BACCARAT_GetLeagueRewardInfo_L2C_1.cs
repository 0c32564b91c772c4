/*
 * Moves a counted list of league reward entries between memory and a byte stream. GetLength, Save
 * and Load all follow one layout: the message ID, then a 4-byte big-endian element count, then
 * each entry through the shared Serializer. The sub-message flag is false from the constructor and
 * decides whether the ID is written and checked. All three methods must see the same flag value,
 * or the stream falls out of step.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Reward bands of the league level that was asked for, as one counted list.
/// </summary>
public sealed class XXP_BACCARAT_GetLeagueRewardInfo_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 72350826;

	private bool bSubMessageFlag;

	public List<_BACCARAT_LEAGUE_REWARD_INFO> rewardInfos = new List<_BACCARAT_LEAGUE_REWARD_INFO>();

	public XXP_BACCARAT_GetLeagueRewardInfo_L2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetLeagueRewardInfo_L2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		// These are the 4 bytes of the count, which Save writes with stream.Write(int), so an
		// empty list still costs 4 bytes.
		nLength += 4;
		foreach (var element in rewardInfos) nLength += Serializer.GetMessageLength(element);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// HostToNetworkOrder puts the count in big-endian order whatever the host is, so 3 entries
		// go out as 00 00 00 03.
		stream.Write(IPAddress.HostToNetworkOrder(rewardInfos.Count));
		foreach (var element in rewardInfos) Serializer.SaveMessage(stream, element);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetLeagueRewardInfo_L2C_1.Load() - Invalid message identifier"); }
		}
		// Clearing first means a reused instance holds only what this stream carries. Each entry
		// is added only after it has loaded, so a throw midway keeps the entries already read.
		rewardInfos.Clear();
		// A count of zero or below runs the loop no times and leaves the list empty.
		int nsizerewardInfos = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizerewardInfos ; ++i) { _BACCARAT_LEAGUE_REWARD_INFO element = new _BACCARAT_LEAGUE_REWARD_INFO(); Serializer.LoadMessage(stream, element); rewardInfos.Add(element); }
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
