/*
 * Carries eight fields (a level, two UTF-8 titles, a running flag, an end time and three long
 * reward values) and converts them to and from a byte stream with the Serializer helpers.
 * GetLength, Save and Load handle the fields in the same fixed order. The identifier comes first
 * unless the sub-message flag is set, and Load throws XDRException when the identifier it reads
 * differs from nMsgID.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_BACCARAT_GetLeagueStartInfo_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 22223962;

	private bool bSubMessageFlag;

	public UInt32 level;
	public String currentLeagueTitle;
	public String seasonTitle;
	public Boolean isRunning;
	public Int64 endTime;
	public Int64 rewardChip;
	public Int64 rewardCarat;
	public Int64 rewardSender;

	public XXP_BACCARAT_GetLeagueStartInfo_L2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetLeagueStartInfo_L2C_1"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += Serializer.GetUIntLength(level);
		nLength += Serializer.GetStringLength(currentLeagueTitle, "utf-8");
		nLength += Serializer.GetStringLength(seasonTitle, "utf-8");
		nLength += Serializer.GetBooleanLength(isRunning);
		// endTime is sized, written and read as a long, like the reward fields. Its place between
		// isRunning and rewardChip is part of the layout that all three methods share.
		nLength += Serializer.GetLongLength(endTime);
		nLength += Serializer.GetLongLength(rewardChip);
		nLength += Serializer.GetLongLength(rewardCarat);
		nLength += Serializer.GetLongLength(rewardSender);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveUInt(stream, level);
		Serializer.SaveString(stream, currentLeagueTitle, "utf-8");
		Serializer.SaveString(stream, seasonTitle, "utf-8");
		Serializer.SaveBoolean(stream, isRunning);
		Serializer.SaveLong(stream, endTime);
		Serializer.SaveLong(stream, rewardChip);
		Serializer.SaveLong(stream, rewardCarat);
		Serializer.SaveLong(stream, rewardSender);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The raw Int32 is converted back from network byte order before the comparison, which
			// undoes what Save did with HostToNetworkOrder.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetLeagueStartInfo_L2C_1.Load() - Invalid message identifier"); }
		}
	
		level = Serializer.LoadUInt(stream);
		currentLeagueTitle = Serializer.LoadString(stream, "utf-8");
		seasonTitle = Serializer.LoadString(stream, "utf-8");
		isRunning = Serializer.LoadBoolean(stream);
		endTime = Serializer.LoadLong(stream);
		rewardChip = Serializer.LoadLong(stream);
		rewardCarat = Serializer.LoadLong(stream);
		rewardSender = Serializer.LoadLong(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
