/*
 * Serializes one list of stake entries as a big-endian count followed by each entry written with
 * Serializer.SaveMessage. The message identifier comes first unless the sub-message flag is set.
 * GetLength, Save and Load agree on this layout, and Load rebuilds the list from scratch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_BACCARAT_StakeInfos_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 187703018;

	private bool bSubMessageFlag;

	public List<_BACCARAT_STAKE_INFO> stakeInfos = new List<_BACCARAT_STAKE_INFO>();

	public XXP_BACCARAT_StakeInfos_L2C_1()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_StakeInfos_L2C_1"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		
		// A fixed four bytes for the count written as an int, plus each entry's length. An empty
		// list adds only these four bytes.
		nLength += 4;
		foreach (var element in stakeInfos) nLength += Serializer.GetMessageLength(element);
		
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		stream.Write(IPAddress.HostToNetworkOrder(stakeInfos.Count));
		foreach (var element in stakeInfos) Serializer.SaveMessage(stream, element);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_StakeInfos_L2C_1.Load() - Invalid message identifier"); }
		}
	
		stakeInfos.Clear();
		// The count is converted from network byte order, the reverse of Save. With three entries
		// the loop creates, fills and adds three new objects in stream order.
		int nsizestakeInfos_1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizestakeInfos_1 ; ++i) { _BACCARAT_STAKE_INFO element = new _BACCARAT_STAKE_INFO(); Serializer.LoadMessage(stream, element); stakeInfos.Add(element); }
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
