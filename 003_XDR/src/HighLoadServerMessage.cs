/*
 * Message classes for a binary wire format describing poker tables, stakes, cards, pots and
 * results. Each class can report its encoded length, write itself to a BinaryWriter, and read
 * itself back from a BinaryReader. Field order is the same in all three methods. Messages nest:
 * _RESULT holds _POTINFO items, each holding _USERRANK winners, which hold _CARD lists;
 * _PLAYERINFO embeds a _USERINFO, and _POKER_BALANCE embeds a _POKER_RATIO. A sub-message flag
 * decides whether a leading message ID is written and checked; the constructors start it false, so
 * a message is standalone until the flag is set.
 */
using System.Net;
using System.Collections.Generic;

/// <summary>
/// Carries a double margin followed by one embedded _POKER_RATIO message. The order is margin
/// first, then ratio, in GetLength, Save and Load alike.
/// </summary>
public sealed class _POKER_BALANCE : XDR.IMessage
{
    /// <summary>
    /// Identifier written as the first big-endian int32 when the message is standalone, and
    /// compared on Load to reject a stream holding a different message type.
    /// </summary>
    public const int nMsgID = 27406650;

    /// <summary>
    /// Controls whether the ID header is part of the encoding. It must have the same value when
    /// saving and when loading; otherwise the reader takes either the first field or the ID as the
    /// wrong thing and every later field shifts by four bytes.
    /// </summary>
    private bool bSubMessageFlag;
    public  double margin;
    /// <summary>
    /// Created up front, so Load can fill it in place and Save and GetLength have an object to work
    /// on without a null check.
    /// </summary>
    public  _POKER_RATIO ratio = new _POKER_RATIO();

    public _POKER_BALANCE()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_POKER_BALANCE";
    }

    public override int GetLength()
    {
        int nLength = 0;

        // The ID is counted only for a standalone message, matching the conditional write in Save
        // and the conditional check in Load.
        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetDoubleLength(margin);
        nLength += XDR.Translator.Serializer.GetMessageLength(ratio);
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            // HostToNetworkOrder makes the ID big-endian whatever the machine's byte order; Load
            // undoes this with NetworkToHostOrder before comparing.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveDouble(stream, margin);
        XDR.Translator.Serializer.SaveMessage(stream, ratio);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before any field is assigned, so a failed Load leaves margin and
            // ratio holding their previous values.
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_POKER_BALANCE.Load() - Invalid message identifier");
            }
        }

        margin = XDR.Translator.Serializer.LoadDouble(stream);
        // Loads into the existing ratio object rather than a new one, so a reference to ratio that
        // someone else holds sees the new contents.
        XDR.Translator.Serializer.LoadMessage(stream, ratio);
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

/// <summary>
/// Six 64-bit signed values, encoded back to back with no separators or tags. The reader locates
/// each value only by its position.
/// </summary>
public sealed class _POKER_STAKE_INFO : XDR.IMessage
{
    public const int nMsgID = 13818922;

    private bool bSubMessageFlag;
    public  long ante;
    public  long bringin;
    public  long small_stake;
    public  long big_stake;
    public  long min_buyin;
    public  long max_buyin;

    public _POKER_STAKE_INFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_POKER_STAKE_INFO";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // These six terms follow the same order as Save and Load. All six fields are long, so
        // swapping two in only one method would still decode without error but put, for example,
        // the ante value into bringin.
        nLength += XDR.Translator.Serializer.GetLongLength(ante);
        nLength += XDR.Translator.Serializer.GetLongLength(bringin);
        nLength += XDR.Translator.Serializer.GetLongLength(small_stake);
        nLength += XDR.Translator.Serializer.GetLongLength(big_stake);
        nLength += XDR.Translator.Serializer.GetLongLength(min_buyin);
        nLength += XDR.Translator.Serializer.GetLongLength(max_buyin);
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Write order is ante, bringin, small_stake, big_stake, min_buyin, max_buyin; Load below
        // reads in exactly this sequence.
        XDR.Translator.Serializer.SaveLong(stream, ante);
        XDR.Translator.Serializer.SaveLong(stream, bringin);
        XDR.Translator.Serializer.SaveLong(stream, small_stake);
        XDR.Translator.Serializer.SaveLong(stream, big_stake);
        XDR.Translator.Serializer.SaveLong(stream, min_buyin);
        XDR.Translator.Serializer.SaveLong(stream, max_buyin);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            // The header is read as a raw int32 through BinaryReader and then converted from
            // network order, mirroring the raw write in Save.
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_POKER_STAKE_INFO.Load() - Invalid message identifier");
            }
        }

        // Each LoadLong consumes the next value in the stream. A truncated stream fails partway
        // through, leaving the earlier fields updated and the later ones unchanged.
        ante = XDR.Translator.Serializer.LoadLong(stream);
        bringin = XDR.Translator.Serializer.LoadLong(stream);
        small_stake = XDR.Translator.Serializer.LoadLong(stream);
        big_stake = XDR.Translator.Serializer.LoadLong(stream);
        min_buyin = XDR.Translator.Serializer.LoadLong(stream);
        max_buyin = XDR.Translator.Serializer.LoadLong(stream);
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

/// <summary>
/// Pairs two ints, rank and suit. It serves as the element type of the card lists in _USERRANK,
/// _USERRANK2 and _PLAYERINFO.
/// </summary>
public sealed class _CARD : XDR.IMessage
{
    public const int nMsgID = 143122938;

    private bool bSubMessageFlag;
    public  int rank;
    public  int suit;

    public _CARD()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_CARD";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Rank precedes suit here and in Save and Load; both are int, so reversing them in one
        // place would not raise an error.
        nLength += XDR.Translator.Serializer.GetIntLength(rank);
        nLength += XDR.Translator.Serializer.GetIntLength(suit);
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveInt(stream, rank);
        XDR.Translator.Serializer.SaveInt(stream, suit);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            // For a standalone card, the stream must begin with nMsgID or Load throws an
            // XDRException.
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_CARD.Load() - Invalid message identifier");
            }
        }

        // Rank and suit are stored exactly as read; Load applies no range check to either value.
        rank = XDR.Translator.Serializer.LoadInt(stream);
        suit = XDR.Translator.Serializer.LoadInt(stream);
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

/// <summary>
/// Holds an unsigned 32-bit index and a signed 64-bit chip amount.
/// </summary>
public sealed class _POT : XDR.IMessage
{
    public const int nMsgID = 51109466;

    private bool bSubMessageFlag;
    public  uint index;
    public  long chip;

    public _POT()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_POT";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // index is uint, so the UInt helpers are used for it; switching it to the Int helpers in
        // only one of the three methods would make a reader and writer disagree for values above
        // int.MaxValue.
        nLength += XDR.Translator.Serializer.GetUIntLength(index);
        nLength += XDR.Translator.Serializer.GetLongLength(chip);
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The index is written before chip, matching GetLength and Load.
        XDR.Translator.Serializer.SaveUInt(stream, index);
        XDR.Translator.Serializer.SaveLong(stream, chip);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_POT.Load() - Invalid message identifier");
            }
        }

        // LoadUInt yields the full unsigned range, so no negative index can come out of this read.
        index = XDR.Translator.Serializer.LoadUInt(stream);
        chip = XDR.Translator.Serializer.LoadLong(stream);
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

/// <summary>
/// Per-seat ranking record. It has scalar fields, a UTF-8 string, and two card lists, ranks and
/// noneRanks. Each list is encoded as an int32 count followed by that many _CARD messages.
/// </summary>
public sealed class _USERRANK : XDR.IMessage
{
    public const int nMsgID = 251374170;

    private bool bSubMessageFlag;
    /// <summary>
    /// sno is unsigned here and uses the ULong helpers; _DISCARDINFO declares its sno as a signed
    /// long.
    /// </summary>
    public  ulong sno;
    public  int sitNo;
    public  uint type;
    public  ulong score;
    public  string rankText;
    public  long gainPot;
    public  List<_CARD> ranks = new List<_CARD>();
    public  List<_CARD> noneRanks = new List<_CARD>();

    public _USERRANK()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_USERRANK";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetULongLength(sno);
        nLength += XDR.Translator.Serializer.GetIntLength(sitNo);
        nLength += XDR.Translator.Serializer.GetUIntLength(type);
        nLength += XDR.Translator.Serializer.GetULongLength(score);
        // The encoding name passed here has to match the one used in Save and Load, so the counted
        // length and the written bytes use the same string encoding.
        nLength += XDR.Translator.Serializer.GetStringLength(rankText,"utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(gainPot);
        // The literal 4 is the size of the count that Save writes with BinaryWriter.Write(int),
        // which always emits four bytes.
        nLength += 4; // sequence length counter
        // Each card contributes its own message length, so the list's total grows with the number
        // of elements.
        foreach (XDR.IMessage xdrrmessages in ranks) {
            nLength += XDR.Translator.Serializer.GetMessageLength(xdrrmessages);
        }
        nLength += 4; // sequence length counter
        foreach (XDR.IMessage xdrrmessages in noneRanks) {
            nLength += XDR.Translator.Serializer.GetMessageLength(xdrrmessages);
        }
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveULong(stream, sno);
        XDR.Translator.Serializer.SaveInt(stream, sitNo);
        XDR.Translator.Serializer.SaveUInt(stream, type);
        XDR.Translator.Serializer.SaveULong(stream, score);
        XDR.Translator.Serializer.SaveString(stream, rankText,"utf-8");
        XDR.Translator.Serializer.SaveLong(stream, gainPot);
        // The count goes straight to the BinaryWriter in big-endian order instead of through
        // Serializer. For example, two ranks and an empty noneRanks produce count 2, two cards,
        // then count 0.
        stream.Write(IPAddress.HostToNetworkOrder(ranks.Count));
        foreach (XDR.IMessage xdrrmessages in ranks) {
            XDR.Translator.Serializer.SaveMessage(stream, xdrrmessages );
        }
        // noneRanks is written only after every ranks element, so the reader finds its count right
        // after the last rank card.
        stream.Write(IPAddress.HostToNetworkOrder(noneRanks.Count));
        foreach (XDR.IMessage xdrrmessages in noneRanks) {
            XDR.Translator.Serializer.SaveMessage(stream, xdrrmessages );
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_USERRANK.Load() - Invalid message identifier");
            }
        }

        sno = XDR.Translator.Serializer.LoadULong(stream);
        sitNo = XDR.Translator.Serializer.LoadInt(stream);
        type = XDR.Translator.Serializer.LoadUInt(stream);
        score = XDR.Translator.Serializer.LoadULong(stream);
        rankText = XDR.Translator.Serializer.LoadString(stream,"utf-8");
        gainPot = XDR.Translator.Serializer.LoadLong(stream);
        // The list is cleared first so that loading into a reused object replaces the old cards
        // instead of appending to them.
        ranks.Clear();
        // If the decoded count is zero or negative, the loop below does not run and ranks stays
        // empty.
        int nranksLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nranksLen; i++) {
            // A fresh _CARD is built for each element, so the list items are never shared. Its
            // constructor sets the sub-message flag to false before LoadMessage reads it.
            _CARD item = new _CARD();
            XDR.Translator.Serializer.LoadMessage(stream, item);
            ranks.Add(item);
        }
        // With the example from Save, ranks is filled with two cards, then this count reads as 0
        // and noneRanks ends up empty.
        noneRanks.Clear();
        int nnoneRanksLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nnoneRanksLen; i++) {
            _CARD item = new _CARD();
            XDR.Translator.Serializer.LoadMessage(stream, item);
            noneRanks.Add(item);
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

/// <summary>
/// Pairs a signed 64-bit sno with a UTF-8 discard string.
/// </summary>
public sealed class _DISCARDINFO : XDR.IMessage
{
    public const int nMsgID = 14121866;

    private bool bSubMessageFlag;
    public  long sno;
    public  string discard;

    public _DISCARDINFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_DISCARDINFO";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // sno here uses the Long helpers, not the ULong ones used by _USERRANK, so the two
        // classes' sno values are not encoded through the same routine.
        nLength += XDR.Translator.Serializer.GetLongLength(sno);
        nLength += XDR.Translator.Serializer.GetStringLength(discard,"utf-8");
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, sno);
        // The string follows sno in Save, GetLength and Load alike.
        XDR.Translator.Serializer.SaveString(stream, discard,"utf-8");
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_DISCARDINFO.Load() - Invalid message identifier");
            }
        }

        // A failed string read leaves discard unchanged while sno has already been overwritten.
        sno = XDR.Translator.Serializer.LoadLong(stream);
        discard = XDR.Translator.Serializer.LoadString(stream,"utf-8");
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

/// <summary>
/// Pot summary: a list of _USERRANK winners followed by totalPot and totalRake. Because the list
/// comes first, the totals sit after a variable-length block.
/// </summary>
public sealed class _POTINFO : XDR.IMessage
{
    public const int nMsgID = 201666682;

    private bool bSubMessageFlag;
    public  List<_USERRANK> winners = new List<_USERRANK>();
    public  long totalPot;
    public  long totalRake;

    public _POTINFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_POTINFO";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Adds the four-byte winner count. Each winner's own length includes both of its card
        // lists, so this total depends on how many cards every winner holds.
        nLength += 4; // sequence length counter
        foreach (XDR.IMessage xdrrmessages in winners) {
            nLength += XDR.Translator.Serializer.GetMessageLength(xdrrmessages);
        }
        nLength += XDR.Translator.Serializer.GetLongLength(totalPot);
        nLength += XDR.Translator.Serializer.GetLongLength(totalRake);
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Writes the winner count, then each winner, then the two totals; the reader can locate
        // totalPot only after decoding every winner.
        stream.Write(IPAddress.HostToNetworkOrder(winners.Count));
        foreach (XDR.IMessage xdrrmessages in winners) {
            XDR.Translator.Serializer.SaveMessage(stream, xdrrmessages );
        }
        XDR.Translator.Serializer.SaveLong(stream, totalPot);
        XDR.Translator.Serializer.SaveLong(stream, totalRake);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_POTINFO.Load() - Invalid message identifier");
            }
        }

        // Clearing first keeps winners from an earlier Load out of the result.
        winners.Clear();
        int nwinnersLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nwinnersLen; i++) {
            // Each winner is a new _USERRANK whose own Load clears and refills its card lists.
            _USERRANK item = new _USERRANK();
            XDR.Translator.Serializer.LoadMessage(stream, item);
            winners.Add(item);
        }
        // The totals are read only after all winners have been consumed, so a bad winner count
        // misplaces both of them.
        totalPot = XDR.Translator.Serializer.LoadLong(stream);
        totalRake = XDR.Translator.Serializer.LoadLong(stream);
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

/// <summary>
/// Top of the nesting chain. One Load builds the whole tree of _POTINFO, _USERRANK and _CARD
/// objects from a single stream.
/// </summary>
public sealed class _RESULT : XDR.IMessage
{
    public const int nMsgID = 89569002;

    private bool bSubMessageFlag;
    public  List<_POTINFO> potInfos = new List<_POTINFO>();

    public _RESULT()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_RESULT";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The count takes four bytes; the rest is the sum of the nested pot lengths, each of which
        // adds up its winners and their cards in turn.
        nLength += 4; // sequence length counter
        foreach (XDR.IMessage xdrrmessages in potInfos) {
            nLength += XDR.Translator.Serializer.GetMessageLength(xdrrmessages);
        }
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // An empty potInfos list still writes a count of 0, so the encoding is never shorter than
        // the count plus the optional header.
        stream.Write(IPAddress.HostToNetworkOrder(potInfos.Count));
        foreach (XDR.IMessage xdrrmessages in potInfos) {
            XDR.Translator.Serializer.SaveMessage(stream, xdrrmessages );
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_RESULT.Load() - Invalid message identifier");
            }
        }

        // Clearing drops the previous pots. New _POTINFO objects are created below rather than
        // reusing the old ones.
        potInfos.Clear();
        // For example, a count of 3 makes the loop create and load three _POTINFO objects in
        // stream order.
        int npotInfosLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < npotInfosLen; i++) {
            _POTINFO item = new _POTINFO();
            XDR.Translator.Serializer.LoadMessage(stream, item);
            potInfos.Add(item);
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

/// <summary>
/// Seat and identity record: sitNo, sno, the uid and nick strings, then chip.
/// </summary>
public sealed class _USERINFO : XDR.IMessage
{
    public const int nMsgID = 90292810;

    private bool bSubMessageFlag;
    public  int sitNo;
    public  ulong sno;
    public  string uid;
    public  string nick;
    public  long chip;

    public _USERINFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_USERINFO";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // sitNo is encoded before sno here, while _USERRANK writes sno before sitNo; each class
        // must be read with its own order.
        nLength += XDR.Translator.Serializer.GetIntLength(sitNo);
        nLength += XDR.Translator.Serializer.GetULongLength(sno);
        nLength += XDR.Translator.Serializer.GetStringLength(uid,"utf-8");
        nLength += XDR.Translator.Serializer.GetStringLength(nick,"utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(chip);
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveInt(stream, sitNo);
        XDR.Translator.Serializer.SaveULong(stream, sno);
        // uid and nick both use UTF-8 and are written one after the other, so the reader relies on
        // each string's own encoding to find where the next begins.
        XDR.Translator.Serializer.SaveString(stream, uid,"utf-8");
        XDR.Translator.Serializer.SaveString(stream, nick,"utf-8");
        XDR.Translator.Serializer.SaveLong(stream, chip);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_USERINFO.Load() - Invalid message identifier");
            }
        }

        // The reads follow GetLength and Save exactly: int, ulong, string, string, long.
        sitNo = XDR.Translator.Serializer.LoadInt(stream);
        sno = XDR.Translator.Serializer.LoadULong(stream);
        uid = XDR.Translator.Serializer.LoadString(stream,"utf-8");
        nick = XDR.Translator.Serializer.LoadString(stream,"utf-8");
        chip = XDR.Translator.Serializer.LoadLong(stream);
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

/// <summary>
/// Ranking variant without seat, text or pot fields. It carries sno, type and score, plus two card
/// lists, cards and hands.
/// </summary>
public sealed class _USERRANK2 : XDR.IMessage
{
    public const int nMsgID = 117264538;

    private bool bSubMessageFlag;
    public  ulong sno;
    public  uint type;
    public  ulong score;
    public  List<_CARD> cards = new List<_CARD>();
    public  List<_CARD> hands = new List<_CARD>();

    public _USERRANK2()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_USERRANK2";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetULongLength(sno);
        nLength += XDR.Translator.Serializer.GetUIntLength(type);
        nLength += XDR.Translator.Serializer.GetULongLength(score);
        // There is one four-byte count per list, so even two empty lists add eight bytes.
        nLength += 4; // sequence length counter
        foreach (XDR.IMessage xdrcmessages in cards) {
            nLength += XDR.Translator.Serializer.GetMessageLength(xdrcmessages);
        }
        nLength += 4; // sequence length counter
        foreach (XDR.IMessage xdrhmessages in hands) {
            nLength += XDR.Translator.Serializer.GetMessageLength(xdrhmessages);
        }
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveULong(stream, sno);
        XDR.Translator.Serializer.SaveUInt(stream, type);
        XDR.Translator.Serializer.SaveULong(stream, score);
        // The cards count and elements come before the hands count; Load reads them in the same
        // order.
        stream.Write(IPAddress.HostToNetworkOrder(cards.Count));
        foreach (XDR.IMessage xdrcmessages in cards) {
            XDR.Translator.Serializer.SaveMessage(stream, xdrcmessages );
        }
        stream.Write(IPAddress.HostToNetworkOrder(hands.Count));
        foreach (XDR.IMessage xdrhmessages in hands) {
            XDR.Translator.Serializer.SaveMessage(stream, xdrhmessages );
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_USERRANK2.Load() - Invalid message identifier");
            }
        }

        sno = XDR.Translator.Serializer.LoadULong(stream);
        type = XDR.Translator.Serializer.LoadUInt(stream);
        score = XDR.Translator.Serializer.LoadULong(stream);
        // Each list is cleared before its count is read, so the results of an earlier Load do not
        // linger.
        cards.Clear();
        int ncardsLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < ncardsLen; i++) {
            _CARD item = new _CARD();
            XDR.Translator.Serializer.LoadMessage(stream, item);
            cards.Add(item);
        }
        hands.Clear();
        // The hands count is read only after every card in cards has been loaded; a wrong cards
        // count makes this read land in the middle of card data.
        int nhandsLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nhandsLen; i++) {
            _CARD item = new _CARD();
            XDR.Translator.Serializer.LoadMessage(stream, item);
            hands.Add(item);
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

/// <summary>
/// Player state: an embedded _USERINFO, then bet, total and state, then a list of cards.
/// </summary>
public sealed class _PLAYERINFO : XDR.IMessage
{
    public const int nMsgID = 171982986;

    private bool bSubMessageFlag;
    /// <summary>
    /// Created once and reused; Load fills this object in place rather than replacing it.
    /// </summary>
    public  _USERINFO info = new _USERINFO();
    public  long bet;
    public  long total;
    public  int state;
    public  List<_CARD> cards = new List<_CARD>();

    public _PLAYERINFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_PLAYERINFO";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The embedded info's length is counted first, matching its position at the start of the
        // payload in Save.
        nLength += XDR.Translator.Serializer.GetMessageLength(info);
        nLength += XDR.Translator.Serializer.GetLongLength(bet);
        nLength += XDR.Translator.Serializer.GetLongLength(total);
        nLength += XDR.Translator.Serializer.GetIntLength(state);
        nLength += 4; // sequence length counter
        foreach (XDR.IMessage xdrcmessages in cards) {
            nLength += XDR.Translator.Serializer.GetMessageLength(xdrcmessages);
        }
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // info is written before the scalars, so the reader finishes the whole _USERINFO before
        // reaching bet.
        XDR.Translator.Serializer.SaveMessage(stream, info);
        XDR.Translator.Serializer.SaveLong(stream, bet);
        XDR.Translator.Serializer.SaveLong(stream, total);
        XDR.Translator.Serializer.SaveInt(stream, state);
        stream.Write(IPAddress.HostToNetworkOrder(cards.Count));
        foreach (XDR.IMessage xdrcmessages in cards) {
            XDR.Translator.Serializer.SaveMessage(stream, xdrcmessages );
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_PLAYERINFO.Load() - Invalid message identifier");
            }
        }

        // LoadMessage fills the existing info instance, unlike the cards below, which are newly
        // constructed per element.
        XDR.Translator.Serializer.LoadMessage(stream, info);
        bet = XDR.Translator.Serializer.LoadLong(stream);
        total = XDR.Translator.Serializer.LoadLong(stream);
        state = XDR.Translator.Serializer.LoadInt(stream);
        cards.Clear();
        // A zero or negative count leaves cards empty after the Clear above.
        int ncardsLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < ncardsLen; i++) {
            _CARD item = new _CARD();
            XDR.Translator.Serializer.LoadMessage(stream, item);
            cards.Add(item);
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

/// <summary>
/// Room description: two longs, a UTF-8 title, three ints, a long, then two more ints.
/// </summary>
public sealed class _ROOMINFO : XDR.IMessage
{
    public const int nMsgID = 77151450;

    private bool bSubMessageFlag;
    public  long handNo;
    public  long roomNo;
    public  string title;
    public  int type;
    public  int rule;
    public  int speed;
    public  long stakes;
    public  int size;
    public  int current;

    public _ROOMINFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_ROOMINFO";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The terms mix long, string and int sizes in a fixed order. Moving one field changes the
        // byte offsets of every field after it.
        nLength += XDR.Translator.Serializer.GetLongLength(handNo);
        nLength += XDR.Translator.Serializer.GetLongLength(roomNo);
        nLength += XDR.Translator.Serializer.GetStringLength(title,"utf-8");
        nLength += XDR.Translator.Serializer.GetIntLength(type);
        nLength += XDR.Translator.Serializer.GetIntLength(rule);
        nLength += XDR.Translator.Serializer.GetIntLength(speed);
        nLength += XDR.Translator.Serializer.GetLongLength(stakes);
        nLength += XDR.Translator.Serializer.GetIntLength(size);
        nLength += XDR.Translator.Serializer.GetIntLength(current);
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, handNo);
        XDR.Translator.Serializer.SaveLong(stream, roomNo);
        // title is the only variable-length field, so every field after it sits at an offset that
        // depends on the title's encoded length.
        XDR.Translator.Serializer.SaveString(stream, title,"utf-8");
        XDR.Translator.Serializer.SaveInt(stream, type);
        XDR.Translator.Serializer.SaveInt(stream, rule);
        XDR.Translator.Serializer.SaveInt(stream, speed);
        XDR.Translator.Serializer.SaveLong(stream, stakes);
        XDR.Translator.Serializer.SaveInt(stream, size);
        XDR.Translator.Serializer.SaveInt(stream, current);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag) {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("_ROOMINFO.Load() - Invalid message identifier");
            }
        }

        // The reads use exactly the types of the writes: handNo and roomNo as long, title as a
        // string, then int, int, int, long, int, int.
        handNo = XDR.Translator.Serializer.LoadLong(stream);
        roomNo = XDR.Translator.Serializer.LoadLong(stream);
        title = XDR.Translator.Serializer.LoadString(stream,"utf-8");
        type = XDR.Translator.Serializer.LoadInt(stream);
        rule = XDR.Translator.Serializer.LoadInt(stream);
        speed = XDR.Translator.Serializer.LoadInt(stream);
        stakes = XDR.Translator.Serializer.LoadLong(stream);
        // size and current are the last two ints; a stream cut short here throws after the earlier
        // fields have been updated.
        size = XDR.Translator.Serializer.LoadInt(stream);
        current = XDR.Translator.Serializer.LoadInt(stream);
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
