/*
 * Moves one user's league record, made of twelve numbers and one UTF-8 string, between memory and
 * a byte stream. GetLength, Save and Load visit the fields in the same fixed order, and that order
 * is the layout. A field added or moved in one method must change the same way in the other two,
 * or every field after it is read from the wrong bytes. The message ID leads the body unless the
 * sub-message flag is set.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// One user's league record. Rates are whole percents; chips are in hundredths.
/// </summary>
public sealed class XXP_BACCARAT_GetRecordOnLeague_L2C_1 : XDR.IMessage
{
	/// <summary>
	/// Save writes this ID ahead of the body, and Load compares against it.
	/// </summary>
	public const int nMsgID = 200392170;

	private bool bSubMessageFlag;

	public uint level;
	/// <summary>
	/// It starts empty rather than null, so a record that is never filled in still has a string for
	/// GetLength and Save to encode.
	/// </summary>
	public string leagueTitle = string.Empty;
	public uint ranking;
	/// <summary>
	/// This field and biggestWinChip are the only signed 64-bit values. Every other number here is
	/// an unsigned 32-bit value.
	/// </summary>
	public long rankingPoint;
	public uint winRate;
	public uint hands;
	public uint maxStraightWins;
	public long biggestWinChip;
	public uint playerWinRate;
	public uint bankerWinRate;
	public uint tieWinRate;
	public uint playerPairWinRate;
	public uint bankerPairWinRate;

	public XXP_BACCARAT_GetRecordOnLeague_L2C_1()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_BACCARAT_GetRecordOnLeague_L2C_1"; }

	/// <summary>
	/// The total must match what Save writes, field for field. Each Get*Length call pairs with the
	/// Save* call of the same type below.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetUIntLength(level);
		// The "utf-8" name passed here must match the one in Save and Load, so the counted size
		// and the written bytes agree.
		nLength += Serializer.GetStringLength(leagueTitle, "utf-8");
		nLength += Serializer.GetUIntLength(ranking);
		nLength += Serializer.GetLongLength(rankingPoint);
		nLength += Serializer.GetUIntLength(winRate);
		nLength += Serializer.GetUIntLength(hands);
		nLength += Serializer.GetUIntLength(maxStraightWins);
		nLength += Serializer.GetLongLength(biggestWinChip);
		nLength += Serializer.GetUIntLength(playerWinRate);
		nLength += Serializer.GetUIntLength(bankerWinRate);
		nLength += Serializer.GetUIntLength(tieWinRate);
		nLength += Serializer.GetUIntLength(playerPairWinRate);
		nLength += Serializer.GetUIntLength(bankerPairWinRate);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveUInt(stream, level);
		Serializer.SaveString(stream, leagueTitle, "utf-8");
		Serializer.SaveUInt(stream, ranking);
		Serializer.SaveLong(stream, rankingPoint);
		Serializer.SaveUInt(stream, winRate);
		Serializer.SaveUInt(stream, hands);
		Serializer.SaveUInt(stream, maxStraightWins);
		Serializer.SaveLong(stream, biggestWinChip);
		Serializer.SaveUInt(stream, playerWinRate);
		Serializer.SaveUInt(stream, bankerWinRate);
		Serializer.SaveUInt(stream, tieWinRate);
		Serializer.SaveUInt(stream, playerPairWinRate);
		Serializer.SaveUInt(stream, bankerPairWinRate);
	}

	/// <summary>
	/// Fields are overwritten in place. If a read throws partway, the earlier fields hold new
	/// values and the later ones keep their old values.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws XDRException before any field is changed.
			if (nMessageID != nMsgID) { throw new XDRException("XXP_BACCARAT_GetRecordOnLeague_L2C_1.Load() - Invalid message identifier"); }
		}
		level = Serializer.LoadUInt(stream);
		leagueTitle = Serializer.LoadString(stream, "utf-8");
		ranking = Serializer.LoadUInt(stream);
		rankingPoint = Serializer.LoadLong(stream);
		winRate = Serializer.LoadUInt(stream);
		hands = Serializer.LoadUInt(stream);
		maxStraightWins = Serializer.LoadUInt(stream);
		biggestWinChip = Serializer.LoadLong(stream);
		playerWinRate = Serializer.LoadUInt(stream);
		bankerWinRate = Serializer.LoadUInt(stream);
		tieWinRate = Serializer.LoadUInt(stream);
		playerPairWinRate = Serializer.LoadUInt(stream);
		bankerPairWinRate = Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
