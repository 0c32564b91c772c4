using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

///  <summary>
///  Clinet-To-Server Request Message - Message of 'ReqSitDown'
///  </summary>
public sealed class XXP_POKER_SitDown_C2R_1 : IMessage
{
	/// <summary>
	/// The identifier is the first four bytes on the wire whenever this message is sent on its own.
	/// It must stay unique among the message types, because Load rejects any stream whose leading
	/// identifier differs.
	/// </summary>
	public	const int nMsgID = 164730746;
	/// <summary>
	/// When true, the message is nested inside another message and carries no identifier of its
	/// own. GetLength, Save and Load all check this flag, so it must be set before any of them is
	/// called, or the byte counts will not line up.
	/// </summary>
	private bool bSubMessageFlag;

	public int sitNo;

	#region Implementation of IMessage
	/// <summary>
	/// The flag defaults to false, so a new instance reads and writes as a top-level message with
	/// its identifier.
	/// </summary>
	public XXP_POKER_SitDown_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_SitDown_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_SitDown_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		// Each field GetLength counts must also be written by Save and read by Load, in the same
		// order and with the same type. Otherwise the buffer size and the stream position will
		// drift from what the other side expects.
		length += Serializer.GetIntLength(sitNo);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, sitNo);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            // Reading the identifier moves the stream forward four bytes even when it does not
            // match. A caller that catches the exception cannot simply try another message type
            // from the same position.
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_SitDown_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		// Fields are read back in the same order Save wrote them. Reordering one side alone
		// corrupts every field after the change.
		sitNo = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Clinet-To-Server Request Message - Message of 'ReqBuyIn'
///  </summary>
public sealed class XXP_POKER_BuyIn_C2R_1 : IMessage
{
	public	const int nMsgID = 198958618;
	private bool bSubMessageFlag;

	/// <summary>
	/// Written before type, so the eight-byte value comes first in the payload. The server has to
	/// decode in that same order.
	/// </summary>
	public long buyIn;
	public int type;

	#region Implementation of IMessage
	public XXP_POKER_BuyIn_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_BuyIn_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_BuyIn_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetLongLength(buyIn);
		length += Serializer.GetIntLength(type);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveLong(stream, buyIn);
		Serializer.SaveInt(stream, type);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_BuyIn_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		buyIn = Serializer.LoadLong(stream);
		type = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Clinet-To-Server Request Message - Message of 'ReqBetting'
///  </summary>
public sealed class XXP_POKER_Betting_C2R_1 : IMessage
{
	public	const int nMsgID = 108523210;
	private bool bSubMessageFlag;

	/// <summary>
	/// Unlike BuyIn, this message puts the int before the long. The two layouts are not
	/// interchangeable.
	/// </summary>
	public int type;
	public long chip;

	#region Implementation of IMessage
	public XXP_POKER_Betting_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_Betting_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_Betting_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetIntLength(type);
		length += Serializer.GetLongLength(chip);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, type);
		Serializer.SaveLong(stream, chip);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_Betting_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		type = Serializer.LoadInt(stream);
		chip = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Clinet-To-Server Request Message - Message of 'ReqDiscard'
///  </summary>
public sealed class XXP_POKER_Discard_C2R_1 : IMessage
{
	public	const int nMsgID = 202402490;
	private bool bSubMessageFlag;

	/// <summary>
	/// The list is created on construction, so Save and GetLength never meet a null list unless a
	/// caller assigns null. With an empty list the payload is just the four-byte count, holding
	/// zero.
	/// </summary>
	public List<_CARD> cards = new List<_CARD>();

	#region Implementation of IMessage
	public XXP_POKER_Discard_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_Discard_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_Discard_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		// This counts the raw Int32 item count that Save writes directly. For example, two cards
		// as a top-level message take the identifier length, plus 4 for the count, plus each
		// card's own length.
		length += sizeof(int);
		foreach (_CARD cards_Item in cards)
		{
			length += Serializer.GetMessageLength(cards_Item);
		}

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// The count goes out as a plain big-endian Int32, not through the Serializer. Load reads
		// it back the same way with ReadInt32 and NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(cards.Count));
		foreach (_CARD cards_Item in cards)
		{
			// Each card is written through the Serializer as a nested message, in list order. Load
			// rebuilds the list in that same order.
			Serializer.SaveMessage(stream, cards_Item);
		}
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_Discard_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		// The list is cleared first, so loading into a reused instance replaces the cards instead
		// of appending to them.
		cards.Clear();
		int cardsCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// If the count is zero or negative, the loop never runs and the list stays empty.
		for (int i = 0; i < cardsCount; i++)
		{
			// A fresh _CARD is made for each entry, so no two list items share one instance.
			_CARD _CARD_Item = new _CARD();
			Serializer.LoadMessage(stream, _CARD_Item);
			cards.Add(_CARD_Item);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Clinet-To-Server Request Message - Message of 'ReqStandUp'
///  </summary>
public sealed class XXP_POKER_StandUp_C2R_1 : IMessage
{
	public	const int nMsgID = 157633322;
	private bool bSubMessageFlag;

	/// <summary>
	/// Sent as a single int. Which values are valid is decided by the receiver, not by this class.
	/// </summary>
	public int reason;

	#region Implementation of IMessage
	public XXP_POKER_StandUp_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_StandUp_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_StandUp_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetIntLength(reason);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, reason);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_StandUp_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		reason = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Clinet-To-Server Request Message - Message of 'ReqStandUp'
///  </summary>
public sealed class XXP_POKER_NextHandStandUp_C2R_1 : IMessage
{
	public	const int nMsgID = 192632074;
	private bool bSubMessageFlag;

	/// <summary>
	/// Carries only one boolean. Its wire size is whatever Serializer.GetBooleanLength reports, and
	/// Save and Load must use the matching boolean calls.
	/// </summary>
	public bool standup;

	#region Implementation of IMessage
	public XXP_POKER_NextHandStandUp_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_NextHandStandUp_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_NextHandStandUp_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetBooleanLength(standup);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveBoolean(stream, standup);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_NextHandStandUp_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		standup = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Clinet-To-Server Request Message
///  </summary>
public sealed class XXP_POKER_NextHandSittingOut_C2R_1 : IMessage
{
	public	const int nMsgID = 149127882;
	private bool bSubMessageFlag;

	/// <summary>
	/// One boolean, with the same layout as NextHandStandUp. The two are told apart only by nMsgID.
	/// </summary>
	public bool sittingout;

	#region Implementation of IMessage
	public XXP_POKER_NextHandSittingOut_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_NextHandSittingOut_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_NextHandSittingOut_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetBooleanLength(sittingout);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveBoolean(stream, sittingout);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_NextHandSittingOut_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		sittingout = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Clinet-To-Server Request Message
///  </summary>
public sealed class XXP_POKER_Showdown_ShowCard_C2R_1 : IMessage
{
	public	const int nMsgID = 29602602;
	private bool bSubMessageFlag;

	/// <summary>
	/// The boolean comes before the seat number, so the first payload bytes are the flag.
	/// </summary>
	public bool isShowCard;
	public int sitno;

	#region Implementation of IMessage
	public XXP_POKER_Showdown_ShowCard_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_Showdown_ShowCard_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_Showdown_ShowCard_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetBooleanLength(isShowCard);
		length += Serializer.GetIntLength(sitno);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveBoolean(stream, isShowCard);
		Serializer.SaveInt(stream, sitno);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_Showdown_ShowCard_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		isShowCard = Serializer.LoadBoolean(stream);
		sitno = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Client-To-Server Request Message - Message of 'ReqStartReady'
///  </summary>
public sealed class XXP_POKER_StartReady_C2R_1 : IMessage
{
	public	const int nMsgID = 178544490;
	private bool bSubMessageFlag;

	/// <summary>
	/// Sent as a long, so the value is kept at 64 bits. Narrowing it to int here would shorten the
	/// payload and break the server's decoding.
	/// </summary>
	public long tick;

	#region Implementation of IMessage
	public XXP_POKER_StartReady_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_StartReady_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_StartReady_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetLongLength(tick);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveLong(stream, tick);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_StartReady_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		tick = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Client-To-Server Request Message - Message of 'ReqCheckAlive'
///  </summary>
public sealed class XXP_POKER_CheckAlive_C2R_1 : IMessage
{
    /// <summary>
    /// Its layout matches StartReady and ReadyCompleted, a single long tick. The three are told
    /// apart only by their identifiers.
    /// </summary>
    public	const int nMsgID = 160236314;
	private bool bSubMessageFlag;

	public long tick;

	#region Implementation of IMessage
	public XXP_POKER_CheckAlive_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_CheckAlive_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_CheckAlive_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetLongLength(tick);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveLong(stream, tick);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_CheckAlive_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		tick = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Client-To-Server Request Message - Message of 'ReqChatMessage'
///  </summary>
public sealed class XXP_POKER_ChatMessage_C2R_1 : IMessage
{
	public	const int nMsgID = 167387834;
	private bool bSubMessageFlag;

	/// <summary>
	/// Sender and receiver are unsigned 64-bit values. They go through the ULong calls, which must
	/// not be swapped for the signed Long ones, or the lengths and values will mismatch.
	/// </summary>
	public ulong sender;
	public ulong receiver;
	public int type;
	public int index;
	public string text;

	#region Implementation of IMessage
	public XXP_POKER_ChatMessage_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_ChatMessage_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_ChatMessage_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetULongLength(sender);
		length += Serializer.GetULongLength(receiver);
		length += Serializer.GetIntLength(type);
		length += Serializer.GetIntLength(index);
		// The encoding name passed here must be the same in GetLength, Save and Load. Otherwise
		// the length counted for the text will differ from the bytes actually written.
		length += Serializer.GetStringLength(text, "utf-8");

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveULong(stream, sender);
		Serializer.SaveULong(stream, receiver);
		Serializer.SaveInt(stream, type);
		Serializer.SaveInt(stream, index);
		// The text is the last field, so the whole variable-length part sits at the end of the
		// payload.
		Serializer.SaveString(stream, text, "utf-8");
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_ChatMessage_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		sender = Serializer.LoadULong(stream);
		receiver = Serializer.LoadULong(stream);
		type = Serializer.LoadInt(stream);
		index = Serializer.LoadInt(stream);
		// Decoding uses the same "utf-8" name as Save, so text with characters outside ASCII
		// round-trips unchanged.
		text = Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Clinet-To-Server Request Message - Message of 'ReqBombNo'
///  </summary>
public sealed class XXP_POKER_SetBombNo_C2R_1 : IMessage
{
	public	const int nMsgID = 170280746;
	private bool bSubMessageFlag;

	/// <summary>
	/// An unsigned 64-bit value, written and read with the ULong calls to keep all 64 bits.
	/// </summary>
	public ulong bombNo;

	#region Implementation of IMessage
	public XXP_POKER_SetBombNo_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_SetBombNo_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_SetBombNo_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetULongLength(bombNo);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveULong(stream, bombNo);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_SetBombNo_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		bombNo = Serializer.LoadULong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}


///  <summary>
///  Clinet-To-Server Request Message - Message of 'ReqGetRoomInfo'
///  To Get RoomInfo XXPOKER_ROOM_INFO, After Successfully Login Room
///  </summary>
public sealed class XXP_POKER_GetRoomInfo_C2R_1 : IMessage
{
	/// <summary>
	/// This message has no payload fields. As a top-level message it is only the identifier. With
	/// the sub-message flag set, GetLength returns 0 and Save writes nothing.
	/// </summary>
	public	const int nMsgID = 15863754;
	private bool bSubMessageFlag;

	#region Implementation of IMessage
	public XXP_POKER_GetRoomInfo_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_GetRoomInfo_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_GetRoomInfo_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        // Create
        if (!bSubMessageFlag)
        {
            // Only the identifier is checked, and no data follows. The stream is left just past
            // those four bytes.
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_GetRoomInfo_C2R_1.Load() - Invalid message identifier");
            }
        }
    }

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Clinet-To-Server Request Message - Message of 'ReqRenewSession'
///  </summary>
public sealed class XXP_POKER_EnsureSessionTime_C2R_1 : IMessage
{
	public	const int nMsgID = 130151754;
	private bool bSubMessageFlag;

	/// <summary>
	/// A long, written and read with the Long calls. Its unit is not fixed by this class.
	/// </summary>
	public long ttl;

	#region Implementation of IMessage
	public XXP_POKER_EnsureSessionTime_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_EnsureSessionTime_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_EnsureSessionTime_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetLongLength(ttl);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveLong(stream, ttl);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_EnsureSessionTime_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		ttl = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Client-To-Server Request Message - Message of { ReadyCompleted_C2R }
///  </summary>
public sealed class XXP_POKER_ReadyCompleted_C2R_1 : IMessage
{
    /// <summary>
    /// It has the same single-long layout as StartReady and CheckAlive, so a wrong identifier is
    /// the only thing that would catch a mix-up.
    /// </summary>
    public const int nMsgID = 78991290;
	private bool bSubMessageFlag;

	public long tick;

	#region Implementation of IMessage
	public XXP_POKER_ReadyCompleted_C2R_1()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_ReadyCompleted_C2R_1.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_ReadyCompleted_C2R_1";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetLongLength(tick);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveLong(stream, tick);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_ReadyCompleted_C2R_1.Load() - Invalid message identifier");
            }
        }
		
		tick = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Client-To-Server Request Message - Message of { QuickSemiStart_C2R_3 }
///  </summary>
public sealed class XXP_POKER_QuickSemiStart_C2R_3 : IMessage
{
	public	const int nMsgID = 50598650;
	private bool bSubMessageFlag;

	/// <summary>
	/// The type here is a short, unlike the int type fields in other messages. Widening it would
	/// shift stakes, size and speed on the wire.
	/// </summary>
	public short type;
	public long stakes;
	public int size;
	public int speed;

	#region Implementation of IMessage
	public XXP_POKER_QuickSemiStart_C2R_3()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_POKER_QuickSemiStart_C2R_3.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_POKER_QuickSemiStart_C2R_3";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		// The field order is short, long, int, int. The Save and Load calls below follow the same
		// sequence and must stay that way.
		length += Serializer.GetShortLength(type);
		length += Serializer.GetLongLength(stakes);
		length += Serializer.GetIntLength(size);
		length += Serializer.GetIntLength(speed);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveShort(stream, type);
		Serializer.SaveLong(stream, stakes);
		Serializer.SaveInt(stream, size);
		Serializer.SaveInt(stream, speed);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("XXP_POKER_QuickSemiStart_C2R_3.Load() - Invalid message identifier");
            }
        }
		
		type = Serializer.LoadShort(stream);
		stakes = Serializer.LoadLong(stream);
		size = Serializer.LoadInt(stream);
		speed = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}














///  <summary>
///  Message of 'RAKE'
///  </summary>
public sealed class _POKER_RAKE : IMessage
{
	/// <summary>
	/// These records implement IMessage too, so they can be sent alone with an identifier, or
	/// nested with the sub-message flag set and no identifier.
	/// </summary>
	public	const int nMsgID = 144286234;
	private bool bSubMessageFlag;

	/// <summary>
	/// A double followed by an int. Both go through the Serializer, so their byte order is whatever
	/// its Double and Int calls produce.
	/// </summary>
	public double ratio;
	public int digit;

	#region Implementation of IMessage
	public _POKER_RAKE()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return _POKER_RAKE.nMsgID;
	}

	public override string GetName()
	{
		return "_POKER_RAKE";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetDoubleLength(ratio);
		length += Serializer.GetIntLength(digit);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveDouble(stream, ratio);
		Serializer.SaveInt(stream, digit);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("_POKER_RAKE.Load() - Invalid message identifier");
            }
        }
		
		// Fields are read in the order Save wrote them: ratio first, then digit.
		ratio = Serializer.LoadDouble(stream);
		digit = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}

///  <summary>
///  Message of 'RATIO'
///  </summary>
public sealed class _POKER_RATIO : IMessage
{
	public	const int nMsgID = 19767434;
	private bool bSubMessageFlag;

	/// <summary>
	/// Two doubles, written min first and then max. Nothing here checks that min is less than or
	/// equal to max.
	/// </summary>
	public double min;
	public double max;

	#region Implementation of IMessage
	public _POKER_RATIO()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return _POKER_RATIO.nMsgID;
	}

	public override string GetName()
	{
		return "_POKER_RATIO";
	}

    /// <summary>
    /// Client: Get serialized length
    /// </summary>
	public override int GetLength()
	{
        // Variables
		int length = 0;

        // Create
        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);
		
		length += Serializer.GetDoubleLength(min);
		length += Serializer.GetDoubleLength(max);

        // Finish
		return length;
	}

    /// <summary>
    /// Client: Write something to byte array
    /// </summary>
	public override void Save(BinaryWriter stream)
	{
        // Create
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveDouble(stream, min);
		Serializer.SaveDouble(stream, max);
	}

    /// <summary>
    /// Read stream from server
    /// </summary>
	public override void Load(BinaryReader stream)
	{
        // Create
        if (!bSubMessageFlag)
        {
            int nCurMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurMsgID != nMsgID)
            {
                throw new XDRException("_POKER_RATIO.Load() - Invalid message identifier");
            }
        }
		
		// Reading in the same order as Save keeps min and max from being swapped.
		min = Serializer.LoadDouble(stream);
		max = Serializer.LoadDouble(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
	#endregion
}
