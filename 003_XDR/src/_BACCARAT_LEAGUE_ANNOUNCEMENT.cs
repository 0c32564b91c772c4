/*
 * Serializes a pair of UTF-8 strings, languageCode followed by message, with the Serializer
 * helpers. It is used as the element type of a list in another message, and the sub-message flag
 * decides whether its identifier is written before the two strings.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class _BACCARAT_LEAGUE_ANNOUNCEMENT : XDR.IMessage
{
	public const int nMsgID = 247808122;

	private bool bSubMessageFlag;

	public String languageCode;
	public String message;

	public _BACCARAT_LEAGUE_ANNOUNCEMENT()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	public override String GetName() { return "_BACCARAT_LEAGUE_ANNOUNCEMENT"; }
	
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
		
		// The encoding name passed here must be the same one used in Save and Load, or the
		// computed size and the written bytes can differ for non-ASCII text.
		nLength += Serializer.GetStringLength(languageCode, "utf-8");
		nLength += Serializer.GetStringLength(message, "utf-8");
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveString(stream, languageCode, "utf-8");
		Serializer.SaveString(stream, message, "utf-8");
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) { throw new XDRException("_BACCARAT_LEAGUE_ANNOUNCEMENT.Load() - Invalid message identifier"); }
		}
	
		// languageCode is read first because Save wrote it first. Swapping the order in only one
		// method puts each string into the other field.
		languageCode = Serializer.LoadString(stream, "utf-8");
		message = Serializer.LoadString(stream, "utf-8");
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
