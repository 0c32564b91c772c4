/*
 * Defines two profile messages that share one layout, except that XXP_CASINO_GetProfile_L2C_2
 * inserts an SByte vipClass right after userNo. Each class writes its fields as a fixed sequence
 * of Int64, Boolean, UTF-8 string and Int32 values behind an optional big-endian id header, and
 * reads them back in the identical sequence. Because the two classes carry different ids, Load on
 * one rejects a stream written by the other whenever the header is present. With the sub-message
 * flag set there is no header and nothing tells them apart, so the reader has to know which layout
 * to expect.
 */
using System;
using System.IO;
using System.Net;

public sealed class XXP_CASINO_GetProfile_L2C_1 : XDR.IMessage
{
    /// <summary>
    /// Differs from XXP_CASINO_GetProfile_L2C_2.nMsgID, which is what lets Load tell the two
    /// layouts apart.
    /// </summary>
    public const int nMsgID = 62529242;

    public System.Int64 userNo;
    public System.Int64 chip;
    public System.Int64 carat;
    public System.Int64 betPoint;
    public System.Boolean isGuest;
    public System.String nickName;
    public System.String statusMessage;
    public System.String photoURL;
    public System.Int64 firstLoginDate;
    public System.Int64 lastLoginDate;
    public System.Boolean isOnLine;
    public System.String countryCode;
    public System.Int64 liked;
    public System.Int32 level;
    public System.Int32 purchaseCount;

    /// <summary>
    /// When true, GetLength, Save and Load all skip the 4-byte id header.
    /// </summary>
    private bool bSubMessageFlag;
    /// <summary>
    /// The constructor sets the flag false, so a new instance writes and expects the id header
    /// until SetSubMessageFlag(true) is called.
    /// </summary>
    public XXP_CASINO_GetProfile_L2C_1() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetProfile_L2C_1"; }

    public override int GetLength()
    {
        int nLength = 0;
        // The header length is counted only when Save will also write it.
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetLongLength(chip);
        nLength += XDR.Translator.Serializer.GetLongLength(carat);
        nLength += XDR.Translator.Serializer.GetLongLength(betPoint);
        nLength += XDR.Translator.Serializer.GetBooleanLength(isGuest);
        // The three string lengths depend on the UTF-8 encoding of each value, so the total
        // changes with content such as nickName.
        nLength += XDR.Translator.Serializer.GetStringLength(nickName, "utf-8");
        nLength += XDR.Translator.Serializer.GetStringLength(statusMessage, "utf-8");
        nLength += XDR.Translator.Serializer.GetStringLength(photoURL, "utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(firstLoginDate);
        nLength += XDR.Translator.Serializer.GetLongLength(lastLoginDate);
        // isOnLine is the second Boolean, separated from isGuest by three strings and two Int64
        // values.
        nLength += XDR.Translator.Serializer.GetBooleanLength(isOnLine);
        nLength += XDR.Translator.Serializer.GetStringLength(countryCode, "utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(liked);
        nLength += XDR.Translator.Serializer.GetIntLength(level);
        nLength += XDR.Translator.Serializer.GetIntLength(purchaseCount);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Field order here is the wire format: Load below must read the same fifteen values in
        // this exact sequence, and GetLength must add the same ones.
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveLong(stream, chip);
        XDR.Translator.Serializer.SaveLong(stream, carat);
        XDR.Translator.Serializer.SaveLong(stream, betPoint);
        XDR.Translator.Serializer.SaveBoolean(stream, isGuest);
        // Strings are passed with an explicit "utf-8" name, the same one Load uses, so both ends
        // encode text alike.
        XDR.Translator.Serializer.SaveString(stream, nickName, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, statusMessage, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, photoURL, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, firstLoginDate);
        XDR.Translator.Serializer.SaveLong(stream, lastLoginDate);
        XDR.Translator.Serializer.SaveBoolean(stream, isOnLine);
        XDR.Translator.Serializer.SaveString(stream, countryCode, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, liked);
        XDR.Translator.Serializer.SaveInt(stream, level);
        XDR.Translator.Serializer.SaveInt(stream, purchaseCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The local nMsgID hides the class constant, so the check below names the class to
            // reach it.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // A stream written by XXP_CASINO_GetProfile_L2C_2 fails here, since its leading int is
            // that class's id.
            if (nMsgID != XXP_CASINO_GetProfile_L2C_1.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_GetProfile_L2C_1.Load() - Invalid message identifier");
        }

        userNo = XDR.Translator.Serializer.LoadLong(stream);
        chip = XDR.Translator.Serializer.LoadLong(stream);
        carat = XDR.Translator.Serializer.LoadLong(stream);
        betPoint = XDR.Translator.Serializer.LoadLong(stream);
        isGuest = XDR.Translator.Serializer.LoadBoolean(stream);
        // Strings come back in the order they were saved: nickName, statusMessage, photoURL, then
        // later countryCode.
        nickName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        statusMessage = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        firstLoginDate = XDR.Translator.Serializer.LoadLong(stream);
        lastLoginDate = XDR.Translator.Serializer.LoadLong(stream);
        isOnLine = XDR.Translator.Serializer.LoadBoolean(stream);
        countryCode = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        liked = XDR.Translator.Serializer.LoadLong(stream);
        level = XDR.Translator.Serializer.LoadInt(stream);
        purchaseCount = XDR.Translator.Serializer.LoadInt(stream);
    }

    /// <summary>
    /// The flag must be set the same way before GetLength, Save and Load, or the computed length
    /// and the bytes written will disagree by the header's size.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Same profile fields as XXP_CASINO_GetProfile_L2C_1 plus vipClass, held as an SByte here.
/// </summary>
public sealed class XXP_CASINO_GetProfile_L2C_2 : XDR.IMessage
{
    /// <summary>
    /// Its own id, checked by Load so that a stream of the first profile layout is refused.
    /// </summary>
    public const int nMsgID = 264811018;

    public System.Int64 userNo;
    /// <summary>
    /// Sits between userNo and chip in every method below; moving it in only one of GetLength, Save
    /// or Load would shift every later field.
    /// </summary>
    public System.SByte vipClass;
    public System.Int64 chip;
    public System.Int64 carat;
    public System.Int64 betPoint;
    public System.Boolean isGuest;
    public System.String nickName;
    public System.String statusMessage;
    public System.String photoURL;
    public System.Int64 firstLoginDate;
    public System.Int64 lastLoginDate;
    public System.Boolean isOnLine;
    public System.String countryCode;
    public System.Int64 liked;
    public System.Int32 level;
    public System.Int32 purchaseCount;

    private bool bSubMessageFlag;
    public XXP_CASINO_GetProfile_L2C_2() { bSubMessageFlag = false; }

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "XXP_CASINO_GetProfile_L2C_2"; }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        // Added right after userNo, matching where Save writes vipClass.
        nLength += XDR.Translator.Serializer.GetSByteLength(vipClass);
        nLength += XDR.Translator.Serializer.GetLongLength(chip);
        nLength += XDR.Translator.Serializer.GetLongLength(carat);
        nLength += XDR.Translator.Serializer.GetLongLength(betPoint);
        nLength += XDR.Translator.Serializer.GetBooleanLength(isGuest);
        nLength += XDR.Translator.Serializer.GetStringLength(nickName, "utf-8");
        nLength += XDR.Translator.Serializer.GetStringLength(statusMessage, "utf-8");
        nLength += XDR.Translator.Serializer.GetStringLength(photoURL, "utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(firstLoginDate);
        nLength += XDR.Translator.Serializer.GetLongLength(lastLoginDate);
        nLength += XDR.Translator.Serializer.GetBooleanLength(isOnLine);
        nLength += XDR.Translator.Serializer.GetStringLength(countryCode, "utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(liked);
        nLength += XDR.Translator.Serializer.GetIntLength(level);
        nLength += XDR.Translator.Serializer.GetIntLength(purchaseCount);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, userNo);
        // Written second; a reader expecting the first profile layout would take these bytes as
        // the start of chip.
        XDR.Translator.Serializer.SaveSByte(stream, vipClass);
        XDR.Translator.Serializer.SaveLong(stream, chip);
        XDR.Translator.Serializer.SaveLong(stream, carat);
        XDR.Translator.Serializer.SaveLong(stream, betPoint);
        XDR.Translator.Serializer.SaveBoolean(stream, isGuest);
        XDR.Translator.Serializer.SaveString(stream, nickName, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, statusMessage, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, photoURL, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, firstLoginDate);
        XDR.Translator.Serializer.SaveLong(stream, lastLoginDate);
        XDR.Translator.Serializer.SaveBoolean(stream, isOnLine);
        XDR.Translator.Serializer.SaveString(stream, countryCode, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, liked);
        XDR.Translator.Serializer.SaveInt(stream, level);
        XDR.Translator.Serializer.SaveInt(stream, purchaseCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Local id read from the stream; it shadows the constant compared against below.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID != XXP_CASINO_GetProfile_L2C_2.nMsgID)
                throw new XDR.XDRException("XXP_CASINO_GetProfile_L2C_2.Load() - Invalid message identifier");
        }

        userNo = XDR.Translator.Serializer.LoadLong(stream);
        // Read second, mirroring Save; skipping it would misread chip and every field after it.
        vipClass = XDR.Translator.Serializer.LoadSByte(stream);
        chip = XDR.Translator.Serializer.LoadLong(stream);
        carat = XDR.Translator.Serializer.LoadLong(stream);
        betPoint = XDR.Translator.Serializer.LoadLong(stream);
        isGuest = XDR.Translator.Serializer.LoadBoolean(stream);
        nickName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        statusMessage = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        firstLoginDate = XDR.Translator.Serializer.LoadLong(stream);
        lastLoginDate = XDR.Translator.Serializer.LoadLong(stream);
        isOnLine = XDR.Translator.Serializer.LoadBoolean(stream);
        countryCode = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        liked = XDR.Translator.Serializer.LoadLong(stream);
        // level and purchaseCount are read as Int32 values last, closing the sequence Save began
        // with userNo.
        level = XDR.Translator.Serializer.LoadInt(stream);
        purchaseCount = XDR.Translator.Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
