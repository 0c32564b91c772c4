/*
 * Carries fifteen fields (numbers, flags and UTF-8 strings) and turns them into bytes and back
 * using the shared Serializer helpers. GetLength adds up the size of each field, Save writes the
 * fields, and Load reads them back. All three walk the same fields in the same order, so a field
 * added or moved in one must be added or moved the same way in the other two. Unless the
 * sub-message flag is set, the identifier is written first in big-endian order, and Load rejects
 * any other identifier.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_BACCARAT_GetLeagueEndInfo_L2C_1 : XDR.IMessage
{
	/// <summary>
	/// Save writes this identifier ahead of the fields and Load compares it with the one it reads,
	/// so the value must match on both ends or every Load throws.
	/// </summary>
	public const int nMsgID = 23949658;

	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier. The writer and the reader must
	/// agree on the flag, or the reader takes the identifier's four bytes as the first field, or
	/// takes the first field as the identifier.
	/// </summary>
	private bool bSubMessageFlag;

	public UInt32 level;
	public String currentLeagueTitle;
	public String seasonTitle;
	public Boolean isRunning;
	public Boolean isScheduling;
	public UInt32 ranking;
	public Int64 rewardChip;
	public Int64 rewardCarat;
	public UInt32 result;
	public String nextLeagueTitle;
	public Int64 topPlayerUserNo;
	public String topPlayerNickName;
	public String topPlayerPhotoURL;
	public Int64 topPlayerRewardChip;
	public Int64 topPlayerRewardCarat;

	public XXP_BACCARAT_GetLeagueEndInfo_L2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetLeagueEndInfo_L2C_1"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		// The identifier adds to the length only when Save will write it, so the total follows
		// what Save puts out.
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += Serializer.GetUIntLength(level);
		nLength += Serializer.GetStringLength(currentLeagueTitle, "utf-8");
		nLength += Serializer.GetStringLength(seasonTitle, "utf-8");
		nLength += Serializer.GetBooleanLength(isRunning);
		nLength += Serializer.GetBooleanLength(isScheduling);
		nLength += Serializer.GetUIntLength(ranking);
		nLength += Serializer.GetLongLength(rewardChip);
		nLength += Serializer.GetLongLength(rewardCarat);
		nLength += Serializer.GetUIntLength(result);
		nLength += Serializer.GetStringLength(nextLeagueTitle, "utf-8");
		nLength += Serializer.GetLongLength(topPlayerUserNo);
		nLength += Serializer.GetStringLength(topPlayerNickName, "utf-8");
		nLength += Serializer.GetStringLength(topPlayerPhotoURL, "utf-8");
		nLength += Serializer.GetLongLength(topPlayerRewardChip);
		nLength += Serializer.GetLongLength(topPlayerRewardCarat);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		// IPAddress.HostToNetworkOrder puts the 32-bit identifier in big-endian order before
		// BinaryWriter writes its four bytes, on any host.
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveUInt(stream, level);
		Serializer.SaveString(stream, currentLeagueTitle, "utf-8");
		Serializer.SaveString(stream, seasonTitle, "utf-8");
		Serializer.SaveBoolean(stream, isRunning);
		Serializer.SaveBoolean(stream, isScheduling);
		Serializer.SaveUInt(stream, ranking);
		Serializer.SaveLong(stream, rewardChip);
		Serializer.SaveLong(stream, rewardCarat);
		Serializer.SaveUInt(stream, result);
		Serializer.SaveString(stream, nextLeagueTitle, "utf-8");
		Serializer.SaveLong(stream, topPlayerUserNo);
		Serializer.SaveString(stream, topPlayerNickName, "utf-8");
		Serializer.SaveString(stream, topPlayerPhotoURL, "utf-8");
		Serializer.SaveLong(stream, topPlayerRewardChip);
		Serializer.SaveLong(stream, topPlayerRewardCarat);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The identifier is checked before any field is read, so on a mismatch the exception
			// leaves every field with its earlier value.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetLeagueEndInfo_L2C_1.Load() - Invalid message identifier"); }
		}
	
		// Fields carry no tags and are read in exactly the order Save wrote them, so a one-field
		// shift misreads every field after it.
		level = Serializer.LoadUInt(stream);
		currentLeagueTitle = Serializer.LoadString(stream, "utf-8");
		seasonTitle = Serializer.LoadString(stream, "utf-8");
		isRunning = Serializer.LoadBoolean(stream);
		isScheduling = Serializer.LoadBoolean(stream);
		ranking = Serializer.LoadUInt(stream);
		rewardChip = Serializer.LoadLong(stream);
		rewardCarat = Serializer.LoadLong(stream);
		result = Serializer.LoadUInt(stream);
		nextLeagueTitle = Serializer.LoadString(stream, "utf-8");
		topPlayerUserNo = Serializer.LoadLong(stream);
		topPlayerNickName = Serializer.LoadString(stream, "utf-8");
		topPlayerPhotoURL = Serializer.LoadString(stream, "utf-8");
		topPlayerRewardChip = Serializer.LoadLong(stream);
		topPlayerRewardCarat = Serializer.LoadLong(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
