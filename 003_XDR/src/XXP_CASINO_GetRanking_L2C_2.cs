/*
 * Moves one ranking page between memory and a byte stream as a counted list of
 * XXP_CASINO_Ranking_2 entries. The message ID comes first when the sub-message flag is clear,
 * then a 4-byte big-endian count, then the entries in list order. GetLength, Save and Load must
 * agree on that order, since nothing in the bytes marks where one part ends except the count.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// One page of the ranking in the second ranking layout, as one counted list.
/// </summary>
public sealed class XXP_CASINO_GetRanking_L2C_2 : XDR.IMessage
{
	public const int nMsgID = 235565882;

	private bool bSubMessageFlag;

	/// <summary>
	/// It starts as an empty list, so an unfilled message saves a count of 0.
	/// </summary>
	public List<XXP_CASINO_Ranking_2> rankingList = new List<XXP_CASINO_Ranking_2>();

	public XXP_CASINO_GetRanking_L2C_2()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override String GetName() { return "XXP_CASINO_GetRanking_L2C_2"; }

	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		// This is the count's 4 bytes. An empty page adds nothing beyond the ID and these 4.
		nLength += 4;
		foreach (var element in rankingList) nLength += Serializer.GetMessageLength(element);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		stream.Write(IPAddress.HostToNetworkOrder(rankingList.Count));
		foreach (var element in rankingList) Serializer.SaveMessage(stream, element);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("XXP_CASINO_GetRanking_L2C_2.Load() - Invalid message identifier"); }
		}
		// Clearing first keeps earlier entries out when the instance is reused.
		rankingList.Clear();
		// The loop runs once per counted entry. A count of zero or below gives an empty list.
		int nsizerankingList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0 ; i < nsizerankingList ; ++i) { XXP_CASINO_Ranking_2 element = new XXP_CASINO_Ranking_2(); Serializer.LoadMessage(stream, element); rankingList.Add(element); }
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
