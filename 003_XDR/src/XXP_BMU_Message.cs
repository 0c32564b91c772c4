/*
 * Defines request messages that share one binary layout: an optional 4-byte message ID header in
 * network byte order, followed by the message's fields in a fixed order. Each class exposes
 * GetLength, Save and Load, which walk the same fields in the same order, so the size that
 * GetLength reports matches what Save writes and what Load reads. Load checks the header against
 * the class's own ID and throws XDRException on a mismatch before it reads any field. The
 * sub-message flag removes the header from all three methods at once. Sender and receiver must
 * agree on that flag.
 */
using System;
using System.IO;
using System.Net;

using XDR.Translator;
using System.Collections.Generic;

#region XXP_CASINO_GetFBPost_C2L_1
/// <summary>
/// Message with no payload. When the sub-message flag is false, its whole wire form is the 4-byte
/// ID header. When the flag is true, it writes and reads nothing at all.
/// </summary>
public sealed class XXP_CASINO_GetFBPost_C2L_1 : XDR.IMessage
{
    /// <summary>
    /// Written as the header by Save and compared by Load, so both peers must use the same value
    /// for Load to succeed.
    /// </summary>
    public const int nMsgID = 211201546;

    /// <summary>
    /// False after construction. When true, GetLength, Save and Load all skip the ID header
    /// together, which keeps the reported length equal to the bytes actually written.
    /// </summary>
    private bool bSubMessageFlag;

    public XXP_CASINO_GetFBPost_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetFBPost_C2L_1";
    }

    /// <summary>
    /// With no fields, the result is either the ID's length or zero when the flag is set.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        return nLength;
    }

    /// <summary>
    /// HostToNetworkOrder makes the header big-endian whatever the host byte order is. For example,
    /// an int of 1 goes out as bytes 00 00 00 01.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    /// <summary>
    /// ReadInt32 consumes 4 bytes before the comparison, so on a mismatch the stream has already
    /// moved past the bad header when the exception is thrown.
    /// </summary>
    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetFBPost_C2L_1.Load() - Invalid message identifier");
            }
        }
    }

    /// <summary>
    /// Set this before calling GetLength, Save or Load. If the two sides disagree, Load treats the
    /// first payload bytes as the ID and throws, or leaves the header unread.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetFBPost_C2L_1

#region XXP_CASINO_FBPost_C2L_1
/// <summary>
/// Another header-only message. Its layout matches the one above, so only the ID tells the two
/// apart on the wire.
/// </summary>
public sealed class XXP_CASINO_FBPost_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 180302074;

    private bool bSubMessageFlag;

    public XXP_CASINO_FBPost_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_FBPost_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    /// <summary>
    /// When the flag is set, this returns without consuming any bytes, because there are no fields
    /// to read.
    /// </summary>
    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_FBPost_C2L_1.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_FBPost_C2L_1

#region XXP_CASINO_GetPurchaseProductID_C2L_1
/// <summary>
/// Carries a long, two ints and a string-to-string map. The map is written as a 4-byte count
/// followed by alternating key and value strings.
/// </summary>
public sealed class XXP_CASINO_GetPurchaseProductID_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 168020730;

    private bool bSubMessageFlag;

    public long sno;
    public int os;
    public int type;
    /// <summary>
    /// Created with the object, so Save and GetLength can enumerate it even if the caller never
    /// adds entries. An empty map still costs the 4-byte count.
    /// </summary>
    public Dictionary<string ,  string> param = new Dictionary<string ,  string>();

    public XXP_CASINO_GetPurchaseProductID_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetPurchaseProductID_C2L_1";
    }

    /// <summary>
    /// Must follow Save field by field. Any field added to Save but not here makes the reported
    /// length too short.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetLongLength(sno);
        nLength += Serializer.GetIntLength(os);
        nLength += Serializer.GetIntLength(type);

        nLength += 4; // DictionarySize
        // Each pair adds its key's length and then its value's length. Both use the same "utf-8"
        // encoding name passed to SaveString and LoadString, so the sizes line up.
        foreach (KeyValuePair<string ,  string> keyValue in param)
        {
            nLength += Serializer.GetStringLength(keyValue.Key,"utf-8");
            nLength += Serializer.GetStringLength(keyValue.Value,"utf-8");
        }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, sno);
        Serializer.SaveInt(stream, os);
        Serializer.SaveInt(stream, type);

        // Written before the pairs so Load knows how many key/value reads follow. With an empty
        // map, only this count of 0 goes out.
        stream.Write(IPAddress.HostToNetworkOrder(param.Count)); // Dictionary Count
        // Pairs are written in the dictionary's enumeration order. Load re-adds them in wire order
        // and does no sorting.
        foreach (KeyValuePair<string, string> keyValue in param)
        {
            Serializer.SaveString(stream, keyValue.Key,"utf-8");
            Serializer.SaveString(stream, keyValue.Value,"utf-8");
        }
    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetPurchaseProductID_C2L_1.Load() - Invalid message identifier");
            }
        }

        // Reads long, int, int in the same order Save wrote them. Swapping any two would misread
        // every byte after them.
        sno = Serializer.LoadLong(stream);
        os = Serializer.LoadInt(stream);
        type = Serializer.LoadInt(stream);
        
        // Clearing first lets a reused instance be loaded again without keeping stale entries, or
        // hitting a duplicate-key error on keys left over from an earlier load.
        param.Clear();

        int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // The post-decrement loop runs exactly nCount times when the count is positive, and not at
        // all when it is zero or negative.
        while( nCount-- > 0)
        {
            string sKey = Serializer.LoadString(stream, "utf-8");
            string sValue = Serializer.LoadString(stream, "utf-8");

            // Dictionary.Add throws ArgumentException if the stream repeats a key. The entries
            // added before that point stay in param.
            param.Add(sKey , sValue);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetPurchaseProductID_C2L_1

#region XXP_CASINO_EventNotice_C2L_1
/// <summary>
/// Payload is a single short after the optional header.
/// </summary>
public sealed class XXP_CASINO_EventNotice_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 123559466;

    private bool bSubMessageFlag;

    /// <summary>
    /// Stored and sent as a 16-bit value, so any value in the short range round-trips unchanged.
    /// </summary>
    public short eventType;

    public XXP_CASINO_EventNotice_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_EventNotice_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetShortLength(eventType);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The short comes directly after the header, or first when the flag is set.
        Serializer.SaveShort(stream, eventType);

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_EventNotice_C2L_1.Load() - Invalid message identifier");
            }
        }

        eventType = Serializer.LoadShort(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_EventNotice_C2L_1

#region XXP_CASINO_ChampionList_C2L_1
/// <summary>
/// Has the same payload shape as the message above, a single short. The bytes after the header
/// match for equal eventType values.
/// </summary>
public sealed class XXP_CASINO_ChampionList_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 108458202;

    private bool bSubMessageFlag;

    public short eventType;

    public XXP_CASINO_ChampionList_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_ChampionList_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetShortLength(eventType);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveShort(stream, eventType);

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // This ID comparison is the only thing stopping a message with an identical layout
            // from loading into this class.
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_ChampionList_C2L_1.Load() - Invalid message identifier");
            }
        }

        eventType = Serializer.LoadShort(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_ChampionList_C2L_1

#region XXP_CASINO_SetChampionShippingAddress_C2L_1
/// <summary>
/// Payload order is short, then long, then a UTF-8 string. The string is last, so its variable
/// length does not shift the fixed-size fields before it.
/// </summary>
public sealed class XXP_CASINO_SetChampionShippingAddress_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 27062730;

    private bool bSubMessageFlag;

    public short eventType;
    public long endYmdt;
    public string shippingInfo;

    public XXP_CASINO_SetChampionShippingAddress_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_SetChampionShippingAddress_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetShortLength(eventType);
        nLength += Serializer.GetLongLength(endYmdt);
        // The same "utf-8" name appears in the length, save and load calls. Changing one of them
        // alone would make the computed size or the decoded text disagree with what was written.
        nLength += Serializer.GetStringLength(shippingInfo, "utf-8");

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveShort(stream, eventType);
        Serializer.SaveLong(stream, endYmdt);
        Serializer.SaveString(stream, shippingInfo, "utf-8");

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_SetChampionShippingAddress_C2L_1.Load() - Invalid message identifier");
            }
        }

        // Fields are read back in exactly the order Save wrote them: short, long, string.
        eventType = Serializer.LoadShort(stream);
        endYmdt = Serializer.LoadLong(stream);
        shippingInfo = Serializer.LoadString(stream , "utf-8");

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_SetChampionShippingAddress_C2L_1

#region XXP_CASINO_GetLeaderboardEvent_C2L_1
/// <summary>
/// A single short payload, laid out like the other short-only messages in this set.
/// </summary>
public sealed class XXP_CASINO_GetLeaderboardEvent_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 217589402;

    private bool bSubMessageFlag;

    public short eventType;

    public XXP_CASINO_GetLeaderboardEvent_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetLeaderboardEvent_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Adds the short's length after the header's, mirroring the single SaveShort call in Save.
        nLength += Serializer.GetShortLength(eventType);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveShort(stream, eventType);

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetLeaderboardEvent_C2L_1.Load() - Invalid message identifier");
            }
        }

        eventType = Serializer.LoadShort(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetLeaderboardEvent_C2L_1

#region XXP_CASINO_FBEventPost_C2L_1
/// <summary>
/// Yet another short-only request. Its ID is the only difference from its look-alikes.
/// </summary>
public sealed class XXP_CASINO_FBEventPost_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 124703946;

    private bool bSubMessageFlag;

    public short eventType;

    public XXP_CASINO_FBEventPost_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_FBEventPost_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetShortLength(eventType);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveShort(stream, eventType);

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_FBEventPost_C2L_1.Load() - Invalid message identifier");
            }
        }

        // Read after the header check, so a wrong ID throws before eventType is touched.
        eventType = Serializer.LoadShort(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_FBEventPost_C2L_1

#region XXP_CASINO_RewardShopBuy_C2L_1
/// <summary>
/// Payload order is int, short, then a UTF-8 string. All three are sized in GetLength in that same
/// order.
/// </summary>
public sealed class XXP_CASINO_RewardShopBuy_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 166234618;

    private bool bSubMessageFlag;

    public int goodsCode;
    public short buyCount;
    public string shippingAddress;

    public XXP_CASINO_RewardShopBuy_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_RewardShopBuy_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(goodsCode);
        nLength += Serializer.GetShortLength(buyCount);
        // The string's contribution varies with its content, so this message's total length is not
        // fixed.
        nLength += Serializer.GetStringLength(shippingAddress, "utf-8");

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, goodsCode);
        Serializer.SaveShort(stream, buyCount);
        Serializer.SaveString(stream, shippingAddress, "utf-8");

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_RewardShopBuy_C2L_1.Load() - Invalid message identifier");
            }
        }

        // Int, then short, then string. The short must be read as a short here because Save wrote
        // it with SaveShort.
        goodsCode = Serializer.LoadInt(stream);
        buyCount = Serializer.LoadShort(stream);
        shippingAddress = Serializer.LoadString(stream, "utf-8");

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_RewardShopBuy_C2L_1

#region XXP_CASINO_GetFriendRecommendList_C2L_1
/// <summary>
/// The string is written first here, so the positions of the two ints that follow depend on the
/// string's encoded size.
/// </summary>
public sealed class XXP_CASINO_GetFriendRecommendList_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 96624970;

    private bool bSubMessageFlag;

    public string countryCode;
    public int offset;
    public int count;

    public XXP_CASINO_GetFriendRecommendList_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetFriendRecommendList_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // The variable-size string is counted first, matching its place at the front of Save.
        nLength += Serializer.GetStringLength(countryCode, "utf-8");
        nLength += Serializer.GetIntLength(offset);
        nLength += Serializer.GetIntLength(count);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveString(stream, countryCode, "utf-8");
        Serializer.SaveInt(stream, offset);
        Serializer.SaveInt(stream, count);

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetFriendRecommendList_C2L_1.Load() - Invalid message identifier");
            }
        }

        // The string has to be read before the ints, because their bytes start right where the
        // string ends.
        countryCode = Serializer.LoadString(stream , "utf-8");
        offset = Serializer.LoadInt(stream);
        count = Serializer.LoadInt(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetFriendRecommendList_C2L_1

#region XXP_CASINO_InviteFacebookFriends_C2L_1
/// <summary>
/// Payload is one int after the optional header.
/// </summary>
public sealed class XXP_CASINO_InviteFacebookFriends_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 186883114;

    private bool bSubMessageFlag;

    public int friendCount;

    public XXP_CASINO_InviteFacebookFriends_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_InviteFacebookFriends_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(friendCount);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The int is written by SaveInt and read back by LoadInt, so the two calls must stay
        // paired.
        Serializer.SaveInt(stream, friendCount);

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_InviteFacebookFriends_C2L_1.Load() - Invalid message identifier");
            }
        }

        friendCount = Serializer.LoadInt(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_InviteFacebookFriends_C2L_1

#region XXP_CASINO_GetTimePromotion_C2L_1
/// <summary>
/// Header-only request. Its GetLength, Save and Load carry no field logic.
/// </summary>
public sealed class XXP_CASINO_GetTimePromotion_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 259651466;

    private bool bSubMessageFlag;


    public XXP_CASINO_GetTimePromotion_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetTimePromotion_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    /// <summary>
    /// The only work here is the ID check. A matching ID with the flag unset leaves nothing more to
    /// read.
    /// </summary>
    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetTimePromotion_C2L_1.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetTimePromotion_C2L_1

#region XXP_CASINO_GetFreeVideoInfomation_C2L_1
/// <summary>
/// Header-only, with the same shape as the other field-less requests.
/// </summary>
public sealed class XXP_CASINO_GetFreeVideoInfomation_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 203509210;

    private bool bSubMessageFlag;

    public XXP_CASINO_GetFreeVideoInfomation_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetFreeVideoInfomation_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetFreeVideoInfomation_C2L_1.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetFreeVideoInfomation_C2L_1

#region XXP_CASINO_GetFreeVideoReward_C2L_1
/// <summary>
/// Payload is one long after the optional header.
/// </summary>
public sealed class XXP_CASINO_GetFreeVideoReward_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 183061722;

    private bool bSubMessageFlag;

    public long userNo;

    public XXP_CASINO_GetFreeVideoReward_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetFreeVideoReward_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // The long's length is added after the header, matching the one SaveLong call.
        nLength += Serializer.GetLongLength(userNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, userNo);

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetFreeVideoReward_C2L_1.Load() - Invalid message identifier");
            }
        }

        // Reads the long that Save wrote, after the ID check has passed.
        userNo = Serializer.LoadLong(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetFreeVideoReward_C2L_1

#region XXP_CASINO_GetBanners_Infomation_C2L_1
/// <summary>
/// Header-only request. With the flag set, its wire form is empty.
/// </summary>
public sealed class XXP_CASINO_GetBanners_Infomation_C2L_1 : XDR.IMessage
{
    public const int nMsgID = 131350906;

    private bool bSubMessageFlag;


    public XXP_CASINO_GetBanners_Infomation_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetBanners_Infomation_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetBanners_Infomation_C2L_1.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetBanners_Infomation_C2L_1

#region XXP_CASINO_GetSpecialOffer_Infomation_C2L_1
/// <summary>
/// Header-only request. GetLength returns either the header length or zero.
/// </summary>
public sealed class XXP_CASINO_GetSpecialOffer_Infomation_C2L_1 : XDR.IMessage
{
	public const int nMsgID = 131767450;

    private bool bSubMessageFlag;


    public XXP_CASINO_GetSpecialOffer_Infomation_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetSpecialOffer_Infomation_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetSpecialOffer_Infomation_C2L_1.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetSpecialOffer_Infomation_C2L_1

#region XXP_CASINO_SpecialOfferPurchase_C2L_1
/// <summary>
/// Payload is one int after the optional header.
/// </summary>
public sealed class XXP_CASINO_SpecialOfferPurchase_C2L_1 : XDR.IMessage
{
	public const int nMsgID = 3866746;

    private bool bSubMessageFlag;

	public int specialOfferID;

    public XXP_CASINO_SpecialOfferPurchase_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_SpecialOfferPurchase_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(specialOfferID);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The int follows the header directly. GetLength counts it with GetIntLength so the two
        // stay in step.
        Serializer.SaveInt(stream, specialOfferID);

    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_SpecialOfferPurchase_C2L_1.Load() - Invalid message identifier");
            }
        }

        specialOfferID = Serializer.LoadInt(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_SpecialOfferPurchase_C2L_1

#region XXP_CASINO_GetAllOfReceivedMails_C2L_1
/// <summary>
/// Header-only request. Load throws XDRException if the first 4 bytes do not hold this class's ID.
/// </summary>
public sealed class XXP_CASINO_GetAllOfReceivedMails_C2L_1 : XDR.IMessage
{
	public const int nMsgID = 41898026;

    private bool bSubMessageFlag;


    public XXP_CASINO_GetAllOfReceivedMails_C2L_1()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_GetAllOfReceivedMails_C2L_1";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {

        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream)
    {

        if (!bSubMessageFlag)
        {
            int nRecvedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nRecvedMsgID != nMsgID)
            {
                throw new XDR.XDRException("XXP_CASINO_GetAllOfReceivedMails_C2L_1.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
#endregion // XXP_CASINO_GetAllOfReceivedMails_C2L_1
