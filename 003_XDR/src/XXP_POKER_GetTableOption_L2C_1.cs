/*
 * Moves a poker type's table options as three counted lists in a fixed order: speeds, size, then
 * stakes. Each list is written as a 4-byte big-endian count followed by its entries. speeds and
 * size hold plain ints, while stakes holds nested records through the Serializer. The message ID
 * leads when the sub-message flag is clear. GetLength, Save and Load must walk the lists in the
 * same order, because each count is read from wherever the previous list ended.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Table options of a poker type: the speeds and table sizes offered, then the stakes.
/// </summary>
public sealed class XXP_POKER_GetTableOption_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 140159258;

	private bool bSubMessageFlag;

	/// <summary>
	/// All three lists start empty, so an unfilled message saves three zero counts.
	/// </summary>
	public List<int> speeds = new List<int>();
	public List<int> size = new List<int>();
	public List<_POKER_STAKE_INFO> stakes = new List<_POKER_STAKE_INFO>();

	public XXP_POKER_GetTableOption_L2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_POKER_GetTableOption_L2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		// Each of the three lists adds 4 bytes for its count. With speeds [1, 2], size [] and one
		// stake, the total is the ID plus 4 + 2 ints, plus 4, plus 4 + one stake's length.
		nLength += 4;
		foreach (var element in speeds) nLength += Serializer.GetIntLength(element);
		nLength += 4;
		foreach (var element in size) nLength += Serializer.GetIntLength(element);
		nLength += 4;
		foreach (var element in stakes) nLength += Serializer.GetMessageLength(element);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// Each count is written just before its own entries. An empty list still writes its 0
		// count, so the next list's count is found in the right place.
		stream.Write(IPAddress.HostToNetworkOrder(speeds.Count));
		foreach (var element in speeds) Serializer.SaveInt(stream, element);
		stream.Write(IPAddress.HostToNetworkOrder(size.Count));
		foreach (var element in size) Serializer.SaveInt(stream, element);
		stream.Write(IPAddress.HostToNetworkOrder(stakes.Count));
		foreach (var element in stakes) Serializer.SaveMessage(stream, element);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_POKER_GetTableOption_L2C_1.Load() - Invalid message identifier"); }
		}
		// Each list is cleared just before its own count is read. If a read throws, the later
		// lists keep their old contents.
		speeds.Clear();
		// A count of zero or below leaves that list empty, and reading moves on to the next count.
		int nsizespeeds = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizespeeds ; ++i) speeds.Add(Serializer.LoadInt(stream));
		size.Clear();
		int nsizesize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizesize ; ++i) size.Add(Serializer.LoadInt(stream));
		stakes.Clear();
		int nsizestakes = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Each stake is added only after it has fully loaded.
		for (int i = 0 ; i < nsizestakes ; ++i) { _POKER_STAKE_INFO element = new _POKER_STAKE_INFO(); Serializer.LoadMessage(stream, element); stakes.Add(element); }
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
