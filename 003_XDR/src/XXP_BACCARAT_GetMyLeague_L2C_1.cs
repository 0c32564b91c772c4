/*
 * Serializes a message made of two lists of nested messages with a block of scalar fields between
 * them. On the wire the announcement list comes first, then the ten scalar fields from level to
 * downgradeRange, then the top-reward list. Each list is a big-endian element count followed by
 * the elements one after another. GetLength, Save and Load follow this same order, so any change
 * must be made in all three. Load clears both lists before filling them, so reusing an instance
 * replaces their contents instead of adding to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_BACCARAT_GetMyLeague_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 121721562;

	private bool bSubMessageFlag;

	public UInt32 level;
	public String seasonTitle;
	public UInt32 ranking;
	public UInt32 totalRankers;
	public Int64 rewardChip;
	public Int64 rewardCarat;
	public Boolean isRunning;
	public UInt32 upgradeRange;
	public UInt32 keepUpRange;
	public UInt32 downgradeRange;
	/// <summary>
	/// Both lists start out empty here, so Save, GetLength and Load can loop over them and Clear
	/// them without a null check. Setting either list to null makes the foreach loops throw.
	/// </summary>
	public List<_BACCARAT_LEAGUE_ANNOUNCEMENT> announcementList = new List<_BACCARAT_LEAGUE_ANNOUNCEMENT>();
	public List<_BACCARAT_LEAGUE_TOP_REWARD_INFO> topRewardInfos = new List<_BACCARAT_LEAGUE_TOP_REWARD_INFO>();

	public XXP_BACCARAT_GetMyLeague_L2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetMyLeague_L2C_1"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		
		// Four bytes for the count that Save writes as an int with stream.Write, then the length
		// Serializer reports for each element.
		nLength += 4;
		foreach (var element in announcementList) nLength += Serializer.GetMessageLength(element);
		
		nLength += Serializer.GetUIntLength(level);
		nLength += Serializer.GetStringLength(seasonTitle, "utf-8");
		nLength += Serializer.GetUIntLength(ranking);
		nLength += Serializer.GetUIntLength(totalRankers);
		nLength += Serializer.GetLongLength(rewardChip);
		nLength += Serializer.GetLongLength(rewardCarat);
		nLength += Serializer.GetBooleanLength(isRunning);
		nLength += Serializer.GetUIntLength(upgradeRange);
		nLength += Serializer.GetUIntLength(keepUpRange);
		nLength += Serializer.GetUIntLength(downgradeRange);
		
		nLength += 4;
		foreach (var element in topRewardInfos) nLength += Serializer.GetMessageLength(element);
		
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// The count goes out before the elements so Load knows how many to read. For two
		// announcements the stream holds the count 2 and then the two elements back to back.
		stream.Write(IPAddress.HostToNetworkOrder(announcementList.Count));
		foreach (var element in announcementList) Serializer.SaveMessage(stream, element);
		
		Serializer.SaveUInt(stream, level);
		Serializer.SaveString(stream, seasonTitle, "utf-8");
		Serializer.SaveUInt(stream, ranking);
		Serializer.SaveUInt(stream, totalRankers);
		Serializer.SaveLong(stream, rewardChip);
		Serializer.SaveLong(stream, rewardCarat);
		Serializer.SaveBoolean(stream, isRunning);
		Serializer.SaveUInt(stream, upgradeRange);
		Serializer.SaveUInt(stream, keepUpRange);
		Serializer.SaveUInt(stream, downgradeRange);
		
		// The second list is written after downgradeRange, so Load must read the whole scalar
		// block before this count.
		stream.Write(IPAddress.HostToNetworkOrder(topRewardInfos.Count));
		foreach (var element in topRewardInfos) Serializer.SaveMessage(stream, element);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetMyLeague_L2C_1.Load() - Invalid message identifier"); }
		}
	
		announcementList.Clear();
		// A count of zero or less leaves the list empty, because the loop body never runs.
		int nsizeannouncementList_1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Each element is a new instance that Serializer.LoadMessage fills from the stream before
		// it is added, so entries keep their stream order.
		for (int i = 0 ; i < nsizeannouncementList_1 ; ++i) { _BACCARAT_LEAGUE_ANNOUNCEMENT element = new _BACCARAT_LEAGUE_ANNOUNCEMENT(); Serializer.LoadMessage(stream, element); announcementList.Add(element); }
		
		level = Serializer.LoadUInt(stream);
		seasonTitle = Serializer.LoadString(stream, "utf-8");
		ranking = Serializer.LoadUInt(stream);
		totalRankers = Serializer.LoadUInt(stream);
		rewardChip = Serializer.LoadLong(stream);
		rewardCarat = Serializer.LoadLong(stream);
		isRunning = Serializer.LoadBoolean(stream);
		upgradeRange = Serializer.LoadUInt(stream);
		keepUpRange = Serializer.LoadUInt(stream);
		downgradeRange = Serializer.LoadUInt(stream);
		
		topRewardInfos.Clear();
		// Same pattern as the announcement list, read here because this is where Save placed it.
		int nsizetopRewardInfos_1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizetopRewardInfos_1 ; ++i) { _BACCARAT_LEAGUE_TOP_REWARD_INFO element = new _BACCARAT_LEAGUE_TOP_REWARD_INFO(); Serializer.LoadMessage(stream, element); topRewardInfos.Add(element); }
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
