/*
 * Carries one unsigned ranking value from the lobby server as a big-endian message identifier
 * followed by the value. With the sub-message flag set, the identifier is left out of the length,
 * the write and the read alike, so the flag must match on both ends.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// The player's current rank in the running baccarat league season; 0 means not ranked.
/// </summary>
public sealed class XXP_BACCARAT_BaccaratLeagueRanking_L2C_1 : XDR.IMessage
{
	public const int nMsgID = 155478234;

	private bool bSubMessageFlag;

	public uint ranking;

	public XXP_BACCARAT_BaccaratLeagueRanking_L2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_BaccaratLeagueRanking_L2C_1"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetUIntLength(ranking);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// HostToNetworkOrder writes the identifier big-endian, and Load undoes it with
		// NetworkToHostOrder before comparing.
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveUInt(stream, ranking);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A stream that holds another message stops here with XDRException, before ranking is
			// read.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_BaccaratLeagueRanking_L2C_1.Load() - Invalid message identifier"); }
		}
		ranking = Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
