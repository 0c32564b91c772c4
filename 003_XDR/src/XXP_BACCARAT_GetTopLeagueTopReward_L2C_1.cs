/*
 * Serializes three fields (level, rewardChip and rewardCarat) with the Serializer helpers, after
 * the message identifier unless the sub-message flag is set.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_BACCARAT_GetTopLeagueTopReward_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 94352010;

	private bool bSubMessageFlag;

	public UInt32 level;
	public Int64 rewardChip;
	public Int64 rewardCarat;

	public XXP_BACCARAT_GetTopLeagueTopReward_L2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetTopLeagueTopReward_L2C_1"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		
		// Sizes are added in the order Save writes them: an unsigned int, then two longs.
		nLength += Serializer.GetUIntLength(level);
		nLength += Serializer.GetLongLength(rewardChip);
		nLength += Serializer.GetLongLength(rewardCarat);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// These three writes are the whole body layout. Load must read the same three fields in
		// this order with the matching unsigned and long readers.
		Serializer.SaveUInt(stream, level);
		Serializer.SaveLong(stream, rewardChip);
		Serializer.SaveLong(stream, rewardCarat);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched identifier throws before level is read, so all three fields keep their
			// earlier values.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetTopLeagueTopReward_L2C_1.Load() - Invalid message identifier"); }
		}
	
		level = Serializer.LoadUInt(stream);
		rewardChip = Serializer.LoadLong(stream);
		rewardCarat = Serializer.LoadLong(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
