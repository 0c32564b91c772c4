/*
 * Each class here converts a fixed set of public fields to a binary stream and back through the
 * XDR Serializer. GetLength, Save and Load must agree: GetLength adds up the size of each field,
 * Save writes the fields in a fixed order, and Load reads them back in that same order. Adding,
 * removing or reordering a field therefore means changing all three methods together. Unless the
 * private sub-message flag is set, Save first writes the class's constant identifier as a
 * network-order int, and Load reads it first and throws XDRException if it does not match. The
 * flag starts false in every constructor, and sender and receiver must set it the same way, or the
 * stream shifts by the four identifier bytes.
 */
using System;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries two chip amounts, a boolean and a variable-length list of longs. The list is written as
/// an int count followed by each item, so it is the only field here whose size depends on the data.
/// </summary>
public sealed class XXP_CASINO_GameResult_R2L_1 : XDR.IMessage
{
    /// <summary>
    /// Written ahead of the body and compared against the first int in Load. Changing it makes
    /// streams written with the old value fail to load with XDRException.
    /// </summary>
    public const int nMsgID = 40956602;

    /// <summary>
    /// The flag starts false, so a new instance writes and expects its identifier until
    /// SetSubMessageFlag(true) is called.
    /// </summary>
    public XXP_CASINO_GameResult_R2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_CASINO_GameResult_R2L_1";
    }

    /// <summary>
    /// Returns the byte count Save will produce. Callers can use it to size a buffer or a frame
    /// before writing, so it must follow Save field for field.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;
        // With the flag set, the identifier is neither counted here, written by Save nor read by
        // Load. The three flag checks must stay identical or the length will not match the bytes.
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        // The sizes are added in the same order Save writes the fields. For fixed-size fields the
        // order does not change the sum, but keeping it makes the three methods easy to compare.
        length += Serializer.GetLongLength(chipBet);
        length += Serializer.GetLongLength(chipWin);
        length += Serializer.GetBooleanLength(betPoint);

        // The count prefix is written by BinaryWriter.Write(int), which always produces 4 bytes,
        // hence the literal rather than a Serializer call. For example, a list of two items costs
        // 4 plus two GetLongLength results.
        length += 4; // For length of param
        foreach (long var_param in param)
        {
            length += Serializer.GetLongLength(var_param);
        }

        return length;
    }

    /// <summary>
    /// Writes the fields in the fixed wire order. The identifier goes first, then chipBet, chipWin,
    /// betPoint, the list count and finally each list item.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder puts the identifier in big-endian byte order. Load reverses this
            // with NetworkToHostOrder before comparing.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, chipBet);
        Serializer.SaveLong(stream, chipWin);
        // betPoint sits between the two longs and the list count. Load must read it at exactly
        // this point to stay aligned.
        Serializer.SaveBoolean(stream, betPoint);

        // The count goes out before the items, so Load knows how many longs to read. An empty list
        // writes a count of 0 and nothing after it.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(param.Count));
        foreach (long var_param in param)
        {
            Serializer.SaveLong(stream, var_param);
        }
    }

    /// <summary>
    /// Reads fields in the order Save writes them and overwrites this instance's fields in place.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Reads the raw int and converts it from network order, undoing the conversion Save
            // applied.
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                // Thrown before any field is read, so a mismatched identifier leaves every field
                // of this instance unchanged.
                throw new XDRException("XXP_CASINO_GameResult_R2L_1.Load() - Invalid message identifier");
            }
        }

        // The casts match the field types. The Serializer load calls must pair with the Save calls
        // of the same kind, or the byte count consumed will differ.
        chipBet = (long)Serializer.LoadLong(stream);
        chipWin = (long)Serializer.LoadLong(stream);
        betPoint = Serializer.LoadBoolean(stream);

        // Clearing first makes a reused instance hold only the loaded items, instead of appending
        // them to old ones.
        param.Clear();
        // The count is read in network order, matching how Save wrote param.Count.
        int nParamLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of 0 or a negative count reads no items and leaves the list empty. A count of 3
        // reads three longs in sequence.
        for (int i = 0; i < nParamLength; ++i)
        {
            long item = (long)Serializer.LoadLong(stream);
            param.Add(item);
        }
    }

    /// <summary>
    /// Must be called before GetLength, Save or Load to take effect, since each of them checks the
    /// flag when it runs.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    /// <summary>
    /// The only private state. It decides whether the identifier header is part of the encoding.
    /// </summary>
    private bool bSubMessageFlag;
    public long chipBet;
    public long chipWin;
    public Boolean betPoint;
    /// <summary>
    /// Initialised at declaration, so GetLength and Save can iterate it even when nothing was
    /// added.
    /// </summary>
    public List<long> param = new List<long>();
}

/// <summary>
/// Carries one long, userNo, after the optional identifier.
/// </summary>
public sealed class XXP_CASINO_Kick_L2L_1 : XDR.IMessage
{
    public const int nMsgID = 87056938;

    public XXP_CASINO_Kick_L2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_CASINO_Kick_L2L_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        // The body is only userNo, so outside sub-message mode the length is the identifier size
        // plus one long.
        length += Serializer.GetLongLength(userNo);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, userNo);
    }

    /// <summary>
    /// Reads userNo only after the identifier check passes.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_CASINO_Kick_L2L_1.Load() - Invalid message identifier");
            }
        }

        userNo = (long)Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public long userNo;
}

/// <summary>
/// Carries a single unsigned 64-bit value. GetULongLength, SaveULong and LoadULong are used
/// together so the size and encoding of tanNo agree.
/// </summary>
public sealed class XXP_HOLDEM_SetTanNo_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 113109818;

    public XXP_HOLDEM_SetTanNo_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_SetTanNo_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        // Uses the unsigned variant to match SaveULong below. Mixing in the signed Long calls
        // would break the pairing with Load.
        length += Serializer.GetULongLength(tanNo);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveULong(stream, tanNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_SetTanNo_C2R_1.Load() - Invalid message identifier");
            }
        }

        // The cast to UInt64 matches the field type declared below.
        tanNo = (UInt64)Serializer.LoadULong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    /// <summary>
    /// Kept unsigned end to end; no negative values can be represented here.
    /// </summary>
    public UInt64 tanNo;
}

/// <summary>
/// Carries one boolean, standup, after the optional identifier.
/// </summary>
public sealed class XXP_HOLDEM_NextHandStandUp_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 199024410;

    public XXP_HOLDEM_NextHandStandUp_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_NextHandStandUp_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        length += Serializer.GetBooleanLength(standup);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveBoolean(stream, standup);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_NextHandStandUp_C2R_1.Load() - Invalid message identifier");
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

    private bool bSubMessageFlag;
    public Boolean standup;
}

/// <summary>
/// Same shape as the standup message but with its own identifier. Loading one from the other's
/// bytes fails the identifier check unless both are sub-messages.
/// </summary>
public sealed class XXP_HOLDEM_NextHandSittingOut_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 229774570;

    public XXP_HOLDEM_NextHandSittingOut_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_NextHandSittingOut_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        length += Serializer.GetBooleanLength(sittingout);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveBoolean(stream, sittingout);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_NextHandSittingOut_C2R_1.Load() - Invalid message identifier");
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

    private bool bSubMessageFlag;
    public Boolean sittingout;
}

/// <summary>
/// Body is a boolean followed by an int. The order boolean-then-int is part of the format.
/// </summary>
public sealed class XXP_HOLDEM_Showdown_ShowCard_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 22851786;

    public XXP_HOLDEM_Showdown_ShowCard_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_Showdown_ShowCard_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        // The boolean is counted before the int, mirroring Save and Load.
        length += Serializer.GetBooleanLength(isShowCard);
        length += Serializer.GetIntLength(sitno);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // isShowCard must be written before sitno, because Load reads them in that order.
        Serializer.SaveBoolean(stream, isShowCard);
        Serializer.SaveInt(stream, sitno);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_Showdown_ShowCard_C2R_1.Load() - Invalid message identifier");
            }
        }

        // Reading sitno before isShowCard would misread both values, since the two fields differ
        // in type.
        isShowCard = Serializer.LoadBoolean(stream);
        sitno = (int)Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public Boolean isShowCard;
    public int sitno;
}

/// <summary>
/// Carries one long, tick, after the optional identifier.
/// </summary>
public sealed class XXP_HOLDEM_CheckAlive_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 127686154;

    public XXP_HOLDEM_CheckAlive_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_CheckAlive_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        length += Serializer.GetLongLength(tick);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, tick);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_CheckAlive_C2R_1.Load() - Invalid message identifier");
            }
        }

        tick = (long)Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public long tick;
}

/// <summary>
/// Carries one int, type, after the optional identifier.
/// </summary>
public sealed class XXP_HOLDEM_RestoreJoinRoom_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 88879514;

    public XXP_HOLDEM_RestoreJoinRoom_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_RestoreJoinRoom_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        // The body adds one int size to the optional identifier size.
        length += Serializer.GetIntLength(type);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, type);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_RestoreJoinRoom_C2R_1.Load() - Invalid message identifier");
            }
        }

        type = (int)Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public int type;
}

/// <summary>
/// Has the same body layout as the alive-check message, a single long tick, but a different
/// identifier. The identifier is what tells the two apart.
/// </summary>
public sealed class XXP_HOLDEM_GameStartReady_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 12372794;

    public XXP_HOLDEM_GameStartReady_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_GameStartReady_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        length += Serializer.GetLongLength(tick);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, tick);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_GameStartReady_C2R_1.Load() - Invalid message identifier");
            }
        }

        tick = (long)Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public long tick;
}

/// <summary>
/// Has no body fields. Outside sub-message mode it is only the identifier; in sub-message mode it
/// encodes to zero bytes.
/// </summary>
public sealed class XXP_HOLDEM_LeaveRoom_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 267351754;

    public XXP_HOLDEM_LeaveRoom_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_LeaveRoom_C2R_1";
    }

    /// <summary>
    /// With no body, the result is either the identifier size or 0.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    /// <summary>
    /// Reads nothing beyond the identifier check. In sub-message mode, Load consumes no bytes at
    /// all.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_LeaveRoom_C2R_1.Load() - Invalid message identifier");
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

    private bool bSubMessageFlag;
}

/// <summary>
/// Carries one int, sitNo, after the optional identifier.
/// </summary>
public sealed class XXP_HOLDEM_SitDown_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 248969786;

    public XXP_HOLDEM_SitDown_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_SitDown_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        length += Serializer.GetIntLength(sitNo);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, sitNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_SitDown_C2R_1.Load() - Invalid message identifier");
            }
        }

        sitNo = (int)Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public int sitNo;
}

/// <summary>
/// Like the leave-room message, it has no body. Only the identifier distinguishes it, and in
/// sub-message mode it encodes to nothing.
/// </summary>
public sealed class XXP_HOLDEM_StandUp_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 71554954;

    public XXP_HOLDEM_StandUp_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_StandUp_C2R_1";
    }

    /// <summary>
    /// Returns either the identifier size or 0, because there are no body fields.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_StandUp_C2R_1.Load() - Invalid message identifier");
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

    private bool bSubMessageFlag;
}

/// <summary>
/// Carries one long, buyIn, after the optional identifier.
/// </summary>
public sealed class XXP_HOLDEM_BuyIn_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 55528266;

    public XXP_HOLDEM_BuyIn_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_BuyIn_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        length += Serializer.GetLongLength(buyIn);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, buyIn);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_BuyIn_C2R_1.Load() - Invalid message identifier");
            }
        }

        buyIn = (long)Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public long buyIn;
}

/// <summary>
/// Body is an int betType followed by a long betChip. The two differ in type and size, so their
/// order must be kept in all three methods.
/// </summary>
public sealed class XXP_HOLDEM_GameBet_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 234119834;

    public XXP_HOLDEM_GameBet_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_GameBet_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        // The int is counted before the long, matching the write order.
        length += Serializer.GetIntLength(betType);
        length += Serializer.GetLongLength(betChip);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // betType goes first. Swapping these two lines without changing Load would make Load read
        // four bytes of the long as the int.
        Serializer.SaveInt(stream, betType);
        Serializer.SaveLong(stream, betChip);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_GameBet_C2R_1.Load() - Invalid message identifier");
            }
        }

        // Reads in the same int-then-long order Save uses.
        betType = (int)Serializer.LoadInt(stream);
        betChip = (long)Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public int betType;
    public long betChip;
}

/// <summary>
/// Body is two unsigned longs, two ints and a UTF-8 string, in that order. The string comes last,
/// so it is the only variable-size part.
/// </summary>
public sealed class XXP_HOLDEM_ChatMessage_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 18516346;

    public XXP_HOLDEM_ChatMessage_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_ChatMessage_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        // sender and receiver use the unsigned Long calls, matching their UInt64 fields.
        length += Serializer.GetULongLength(sender);
        length += Serializer.GetULongLength(receiver);
        length += Serializer.GetIntLength(type);
        length += Serializer.GetIntLength(index);
        // The encoding name passed here must match the one in SaveString and LoadString. Otherwise
        // the counted size, the bytes written and the text read back can disagree.
        length += Serializer.GetStringLength(text, "utf-8");

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveULong(stream, sender);
        Serializer.SaveULong(stream, receiver);
        Serializer.SaveInt(stream, type);
        Serializer.SaveInt(stream, index);
        // The string is written with the same "utf-8" encoding name used for its length.
        Serializer.SaveString(stream, text, "utf-8");
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_ChatMessage_C2R_1.Load() - Invalid message identifier");
            }
        }

        sender = (UInt64)Serializer.LoadULong(stream);
        receiver = (UInt64)Serializer.LoadULong(stream);
        type = (int)Serializer.LoadInt(stream);
        index = (int)Serializer.LoadInt(stream);
        // Reading the string last means any error in its size only affects this field; the fields
        // before it are already read.
        text = (String)Serializer.LoadString(stream, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public UInt64 sender;
    public UInt64 receiver;
    public int type;
    public int index;
    public String text;
}

/// <summary>
/// Body is an int level followed by a UTF-8 string.
/// </summary>
public sealed class XXP_HOLDEM_SystemMessage_C2R_1 : XDR.IMessage
{
    public const int nMsgID = 163546570;

    public XXP_HOLDEM_SystemMessage_C2R_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_SystemMessage_C2R_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        length += Serializer.GetIntLength(level);
        // The string size depends on its UTF-8 encoding, so the result changes with the text's
        // content, not just its character count.
        length += Serializer.GetStringLength(text, "utf-8");

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, level);
        Serializer.SaveString(stream, text, "utf-8");
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_SystemMessage_C2R_1.Load() - Invalid message identifier");
            }
        }

        level = (int)Serializer.LoadInt(stream);
        text = (String)Serializer.LoadString(stream, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public int level;
    public String text;
}

/// <summary>
/// Carries a nested _USERINFO message followed by two unsigned 32-bit values. The nested message is
/// sized, written and read through the Serializer's message calls.
/// </summary>
public sealed class XXP_HOLDEM_Event_UserStateChange_R2C_1 : XDR.IMessage
{
    public const int nMsgID = 123915290;

    public XXP_HOLDEM_Event_UserStateChange_R2C_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_HOLDEM_Event_UserStateChange_R2C_1";
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }

        // The nested message's size comes from GetMessageLength and is added before the two uint
        // fields, matching Save.
        length += Serializer.GetMessageLength(user);
        length += Serializer.GetUIntLength(oldState);
        length += Serializer.GetUIntLength(newState);

        return length;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The nested user is written first, so Load must finish reading it before it reads
        // oldState.
        Serializer.SaveMessage(stream, user);
        Serializer.SaveUInt(stream, oldState);
        Serializer.SaveUInt(stream, newState);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID)
            {
                throw new XDRException("XXP_HOLDEM_Event_UserStateChange_R2C_1.Load() - Invalid message identifier");
            }
        }

        // Fills the existing user instance in place instead of assigning a new one. It relies on
        // the field initializer having created that instance.
        Serializer.LoadMessage(stream, user);
        oldState = (UInt32)Serializer.LoadUInt(stream);
        newState = (UInt32)Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    /// <summary>
    /// Initialised at declaration so Load has an instance to fill and Save has one to write.
    /// </summary>
    public _USERINFO user = new _USERINFO();
    /// <summary>
    /// oldState and newState are written and read as unsigned 32-bit values through the UInt calls.
    /// </summary>
    public UInt32 oldState;
    public UInt32 newState;
}
