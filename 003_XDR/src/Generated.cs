/*
 * Converts baccarat hand, room and league records to and from a binary stream. Every class here
 * implements XDR.IMessage with three methods that must visit the same fields in the same order:
 * GetLength adds up the encoded size, Save writes the fields, and Load reads them back into the
 * existing object. Unless the sub-message flag is set, a message starts with its own 32-bit
 * identifier in network byte order, and Load rejects a stream whose prefix does not match. A
 * collection is written as a 4-byte big-endian count followed by its elements. Nested messages and
 * scalar fields go through XDR.Translator.Serializer.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Holds two byte scores and two card lists. The player list is always encoded before the banker
/// list, so swapping those blocks in one method and not in the others would shift every later read.
/// </summary>
public sealed class _BACCARAT_HANDS : XDR.IMessage
{
    /// <summary>
    /// Save writes this value first and Load compares against it when the message is not a
    /// sub-message. Any peer that reads this message must expect the same value.
    /// </summary>
    public const int nMsgID = 198414986;
    public _BACCARAT_HANDS()
    {
      bSubMessageFlag = false;
      
    }

    /// <summary>
    /// When true, the object is encoded inside another message, so GetLength, Save and Load all
    /// skip the identifier prefix. Save and Load must use the same setting, or the stream is
    /// shifted by the four identifier bytes.
    /// </summary>
    private bool bSubMessageFlag;

    public byte playerScore;
    public byte bankerScore;
    /// <summary>
    /// Initialized at construction so callers can add cards directly. GetLength and Save enumerate
    /// this list with foreach, so it must not be modified while either one runs, or List
    /// enumeration throws.
    /// </summary>
    public List<_BACCARAT_CARD> playerCard = new List<_BACCARAT_CARD>();
    public List<_BACCARAT_CARD> bankerCard = new List<_BACCARAT_CARD>();

    /// <summary>
    /// Returns the constant whatever the sub-message flag is, so the identifier is available even
    /// when it is not written to the stream.
    /// </summary>
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_HANDS";
    }

    /// <summary>
    /// Adds the field sizes in the order Save writes them. For example, with the flag set and both
    /// card lists empty, the result is the two score lengths plus 8 for the two counts.
    /// </summary>
    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
          nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nSize += XDR.Translator.Serializer.GetByteLength(playerScore);
        nSize += XDR.Translator.Serializer.GetByteLength(bankerScore);
        // The count is always four bytes because Save writes it as a 32-bit int, however many
        // cards follow.
        nSize += 4; // length of playerCard collection
        foreach (XDR.IMessage msg in playerCard){
          nSize += XDR.Translator.Serializer.GetMessageLength( msg );
        }
        nSize += 4; // length of bankerCard collection
        foreach (XDR.IMessage msg in bankerCard){
          nSize += XDR.Translator.Serializer.GetMessageLength( msg );
        }
        return nSize;
    }

    public override void Save (BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
          // HostToNetworkOrder makes the 32-bit identifier big-endian, so the bytes written do not
          // depend on the host's byte order. Load undoes this with NetworkToHostOrder.
          stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveByte(stream, playerScore);
        XDR.Translator.Serializer.SaveByte(stream, bankerScore);
        // The count comes before the cards so Load knows how many to read. Three cards are written
        // as the bytes 00 00 00 03 followed by the three card encodings.
        stream.Write(IPAddress.HostToNetworkOrder(playerCard.Count));
        foreach (XDR.IMessage msg in playerCard){
          XDR.Translator.Serializer.SaveMessage( stream , msg );
        }
        stream.Write(IPAddress.HostToNetworkOrder(bankerCard.Count));
        foreach (XDR.IMessage msg in bankerCard){
          XDR.Translator.Serializer.SaveMessage( stream , msg );
        }
    }

    /// <summary>
    /// Reads fields into this instance in the order Save wrote them. If the identifier check fails,
    /// no field has changed yet. An exception thrown later leaves the earlier fields already
    /// overwritten.
    /// </summary>
    public override void Load (BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // ReadInt32 takes four bytes and NetworkToHostOrder reverses the big-endian conversion
            // Save applied, so this value is comparable with nMsgID.
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID!=nMsgID)
            {
                throw new XDR.XDRException("_BACCARAT_HANDS.Load() - Invalid message identifier");
            }
        }
        playerScore=XDR.Translator.Serializer.LoadByte(stream);
        bankerScore=XDR.Translator.Serializer.LoadByte(stream);
        // Cleared first so that running Load again on the same object replaces the earlier cards
        // instead of appending to them.
        playerCard.Clear();
        int nplayerCardSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A zero or negative count skips the loop and leaves the list empty.
        for (int i = 0; i < nplayerCardSize; i++)
        {
            // A new card object is created for each element, so each list entry is a separate
            // instance and not one object overwritten on every pass.
            _BACCARAT_CARD msg = new _BACCARAT_CARD();
            XDR.Translator.Serializer.LoadMessage( stream, msg );
            playerCard.Add(msg);
        }
        // The banker list is cleared and filled only after every player card has been read,
        // because its count sits after those cards in the stream.
        bankerCard.Clear();
        int nbankerCardSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nbankerCardSize; i++)
        {
            _BACCARAT_CARD msg = new _BACCARAT_CARD();
            XDR.Translator.Serializer.LoadMessage( stream, msg );
            bankerCard.Add(msg);
        }
    }

    /// <summary>
    /// Set this before GetLength, Save or Load to choose whether the identifier prefix is included.
    /// The reading side must use the same setting as the writing side.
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
/// <summary>
/// Room record made of numbers, one nested leader message, a list of results and a trailing int.
/// Because winningCount comes after the list, its position in the stream depends on how many
/// results were encoded.
/// </summary>
public sealed class _BACCARAT_ROOMINFO : XDR.IMessage
{
    public const int nMsgID = 254923834;
    public _BACCARAT_ROOMINFO()
    {
      bSubMessageFlag = false;
      
    }

    private bool bSubMessageFlag;

    public long roomNo;
    public int size;
    public int current;
    /// <summary>
    /// Allocated with the object because Load decodes into this existing instance instead of
    /// assigning a new one.
    /// </summary>
    public _BACCARAT_BETTING_LEADER bettingLeader=new _BACCARAT_BETTING_LEADER();
    public List<_BACCARAT_RESULT> scoreboard = new List<_BACCARAT_RESULT>();
    public int winningCount;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_ROOMINFO";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
          nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nSize += XDR.Translator.Serializer.GetLongLength(roomNo);
        nSize += XDR.Translator.Serializer.GetIntLength(size);
        nSize += XDR.Translator.Serializer.GetIntLength(current);
        nSize += XDR.Translator.Serializer.GetMessageLength(bettingLeader);
        // Adds four bytes for the 32-bit count that Save writes before the scoreboard entries,
        // even when the list is empty.
        nSize += 4; // length of scoreboard collection
        foreach (XDR.IMessage msg in scoreboard){
          nSize += XDR.Translator.Serializer.GetMessageLength( msg );
        }
        // Counted after the scoreboard entries, as in Save, where winningCount is the last field
        // written.
        nSize += XDR.Translator.Serializer.GetIntLength(winningCount);
        return nSize;
    }

    public override void Save (BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
          stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, roomNo);
        XDR.Translator.Serializer.SaveInt(stream, size);
        XDR.Translator.Serializer.SaveInt(stream, current);
        XDR.Translator.Serializer.SaveMessage( stream , bettingLeader );
        // For example, five results are written as the count 5 in big-endian form, then five
        // result encodings, then winningCount.
        stream.Write(IPAddress.HostToNetworkOrder(scoreboard.Count));
        foreach (XDR.IMessage msg in scoreboard){
          XDR.Translator.Serializer.SaveMessage( stream , msg );
        }
        XDR.Translator.Serializer.SaveInt(stream, winningCount);
    }

    public override void Load (BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A message with any other identifier in its first four bytes stops here with
            // XDRException, before roomNo or any later field is touched.
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID!=nMsgID)
            {
                throw new XDR.XDRException("_BACCARAT_ROOMINFO.Load() - Invalid message identifier");
            }
        }
        roomNo=XDR.Translator.Serializer.LoadLong(stream);
        size=XDR.Translator.Serializer.LoadInt(stream);
        current=XDR.Translator.Serializer.LoadInt(stream);
        // Decodes into the bettingLeader instance already held, so any code holding a reference to
        // it sees the new values.
        XDR.Translator.Serializer.LoadMessage( stream, bettingLeader );
        // Cleared so that a reused object does not keep results from an earlier Load.
        scoreboard.Clear();
        int nscoreboardSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nscoreboardSize; i++)
        {
            _BACCARAT_RESULT msg = new _BACCARAT_RESULT();
            XDR.Translator.Serializer.LoadMessage( stream, msg );
            scoreboard.Add(msg);
        }
        // Read only after every scoreboard entry has been consumed. If the count and the entries
        // disagree, this value comes from the wrong bytes.
        winningCount=XDR.Translator.Serializer.LoadInt(stream);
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
/// The largest record here: four nested messages, a player list, scalar hand and card counters, a
/// list of plain long values and two unsigned 64-bit values, encoded in that order.
/// </summary>
public sealed class _BACCARAT_JOINROOMINFO : XDR.IMessage
{
    public const int nMsgID = 161645642;
    public _BACCARAT_JOINROOMINFO()
    {
      bSubMessageFlag = false;
      
    }

    private bool bSubMessageFlag;

    /// <summary>
    /// Each nested member is created with the object so that Load can decode into it in place.
    /// </summary>
    public _BACCARAT_ROOMINFO roomInfo=new _BACCARAT_ROOMINFO();
    public _BACCARAT_USERINFO myPlayerInfo=new _BACCARAT_USERINFO();
    public _BACCARAT_POTLIST potInfo=new _BACCARAT_POTLIST();
    public _BACCARAT_HANDS hands=new _BACCARAT_HANDS();
    public List<_BACCARAT_PLAYERINFO> players = new List<_BACCARAT_PLAYERINFO>();
    public long handNo;
    public uint state;
    public int remainCard;
    public int totalCount;
    /// <summary>
    /// Holds raw 64-bit values, not messages, so its elements are written with SaveLong and sized
    /// with GetLongLength instead of the message helpers.
    /// </summary>
    public List<long> rebetMoney = new List<long>();
    public ulong playerSqueezeSNO;
    public ulong bankerSqueezeSNO;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_JOINROOMINFO";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
          nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nSize += XDR.Translator.Serializer.GetMessageLength(roomInfo);
        nSize += XDR.Translator.Serializer.GetMessageLength(myPlayerInfo);
        nSize += XDR.Translator.Serializer.GetMessageLength(potInfo);
        nSize += XDR.Translator.Serializer.GetMessageLength(hands);
        // Four bytes for the players count, matching the Int32 that Save writes before the
        // players.
        nSize += 4; // length of players collection
        foreach (XDR.IMessage msg in players){
          nSize += XDR.Translator.Serializer.GetMessageLength( msg );
        }
        nSize += XDR.Translator.Serializer.GetLongLength(handNo);
        nSize += XDR.Translator.Serializer.GetUIntLength(state);
        nSize += XDR.Translator.Serializer.GetIntLength(remainCard);
        nSize += XDR.Translator.Serializer.GetIntLength(totalCount);
        // For example, three entries add 4 for the count plus three times GetLongLength. The loop
        // variable is typed Int64, which is the same type as long.
        nSize += 4; // length of rebetMoney collection
        foreach (Int64 item in rebetMoney){
             nSize += XDR.Translator.Serializer.GetLongLength(item);
        }
        nSize += XDR.Translator.Serializer.GetULongLength(playerSqueezeSNO);
        nSize += XDR.Translator.Serializer.GetULongLength(bankerSqueezeSNO);
        return nSize;
    }

    public override void Save (BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
          stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveMessage( stream , roomInfo );
        XDR.Translator.Serializer.SaveMessage( stream , myPlayerInfo );
        XDR.Translator.Serializer.SaveMessage( stream , potInfo );
        XDR.Translator.Serializer.SaveMessage( stream , hands );
        // players is written after all four nested messages and before handNo, and Load reads them
        // in exactly this order.
        stream.Write(IPAddress.HostToNetworkOrder(players.Count));
        foreach (XDR.IMessage msg in players){
          XDR.Translator.Serializer.SaveMessage( stream , msg );
        }
        XDR.Translator.Serializer.SaveLong(stream, handNo);
        XDR.Translator.Serializer.SaveUInt(stream, state);
        XDR.Translator.Serializer.SaveInt(stream, remainCard);
        XDR.Translator.Serializer.SaveInt(stream, totalCount);
        // The count is written as a big-endian 32-bit int, as for players, so Load can read it
        // with the same NetworkToHostOrder pattern.
        stream.Write(IPAddress.HostToNetworkOrder(rebetMoney.Count));
        foreach (Int64 item in rebetMoney){
          XDR.Translator.Serializer.SaveLong(stream, item);
        }
        XDR.Translator.Serializer.SaveULong(stream, playerSqueezeSNO);
        XDR.Translator.Serializer.SaveULong(stream, bankerSqueezeSNO);
    }

    public override void Load (BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID!=nMsgID)
            {
                throw new XDR.XDRException("_BACCARAT_JOINROOMINFO.Load() - Invalid message identifier");
            }
        }
        // The four nested messages are decoded into their existing instances in the order Save
        // wrote them: roomInfo, myPlayerInfo, potInfo, hands.
        XDR.Translator.Serializer.LoadMessage( stream, roomInfo );
        XDR.Translator.Serializer.LoadMessage( stream, myPlayerInfo );
        XDR.Translator.Serializer.LoadMessage( stream, potInfo );
        XDR.Translator.Serializer.LoadMessage( stream, hands );
        // Cleared before the count is read so that a reused object does not keep players from an
        // earlier Load.
        players.Clear();
        int nplayersSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nplayersSize; i++)
        {
            _BACCARAT_PLAYERINFO msg = new _BACCARAT_PLAYERINFO();
            XDR.Translator.Serializer.LoadMessage( stream, msg );
            players.Add(msg);
        }
        handNo=XDR.Translator.Serializer.LoadLong(stream);
        state=XDR.Translator.Serializer.LoadUInt(stream);
        remainCard=XDR.Translator.Serializer.LoadInt(stream);
        totalCount=XDR.Translator.Serializer.LoadInt(stream);
        // Cleared for the same reason as players. Values from a previous Load would otherwise stay
        // in front of the new ones.
        rebetMoney.Clear();
        int nrebetMoneySize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nrebetMoneySize; i++)
        {
            // Each element is read with LoadLong to match SaveLong on the writing side. A negative
            // count leaves the list empty.
            Int64 item = XDR.Translator.Serializer.LoadLong(stream);
            rebetMoney.Add(item);
        }
        // The two squeeze values end the message and are read only after all rebetMoney entries.
        playerSqueezeSNO=XDR.Translator.Serializer.LoadULong(stream);
        bankerSqueezeSNO=XDR.Translator.Serializer.LoadULong(stream);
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
/// Flat league reward record: an unsigned level, a title string and two 64-bit reward amounts, with
/// no collections or nested messages.
/// </summary>
public sealed class _BACCARAT_LEAGUE_TOP_REWARD_INFO : XDR.IMessage
{
    public const int nMsgID = 166886378;
    public _BACCARAT_LEAGUE_TOP_REWARD_INFO()
    {
      bSubMessageFlag = false;
      
    }

    private bool bSubMessageFlag;

    public uint level;
    public string leagueTitle;
    public long topRewardChip;
    public long topRewardCarat;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_LEAGUE_TOP_REWARD_INFO";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
          nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nSize += XDR.Translator.Serializer.GetUIntLength(level);
        // The same "utf-8" name is passed in GetLength, Save and Load. The three must stay in step
        // so that the computed size describes the bytes actually written.
        nSize += XDR.Translator.Serializer.GetStringLength(leagueTitle, "utf-8");
        nSize += XDR.Translator.Serializer.GetLongLength(topRewardChip);
        nSize += XDR.Translator.Serializer.GetLongLength(topRewardCarat);
        return nSize;
    }

    public override void Save (BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
          stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveUInt(stream, level);
        // The title is written between level and topRewardChip, so the reward fields start
        // wherever the encoded string ends.
        XDR.Translator.Serializer.SaveString(stream, leagueTitle, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, topRewardChip);
        XDR.Translator.Serializer.SaveLong(stream, topRewardCarat);
    }

    /// <summary>
    /// Assigns fields directly from the stream. leagueTitle receives whatever string LoadString
    /// returns.
    /// </summary>
    public override void Load (BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID!=nMsgID)
            {
                throw new XDR.XDRException("_BACCARAT_LEAGUE_TOP_REWARD_INFO.Load() - Invalid message identifier");
            }
        }
        level=XDR.Translator.Serializer.LoadUInt(stream);
        leagueTitle=XDR.Translator.Serializer.LoadString(stream, "utf-8");
        topRewardChip=XDR.Translator.Serializer.LoadLong(stream);
        topRewardCarat=XDR.Translator.Serializer.LoadLong(stream);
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
/// Ranking entry for one user: an unsigned position, two 64-bit values and two utf-8 strings, with
/// the strings placed last.
/// </summary>
public sealed class _BACCARAT_LEAGUE_RANKING_INFO : XDR.IMessage
{
    public const int nMsgID = 233151914;
    public _BACCARAT_LEAGUE_RANKING_INFO()
    {
      bSubMessageFlag = false;
      
    }

    private bool bSubMessageFlag;

    public uint ranking;
    public long rankingPoint;
    public long userNo;
    public string nickName;
    public string photoUrl;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_LEAGUE_RANKING_INFO";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
          nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nSize += XDR.Translator.Serializer.GetUIntLength(ranking);
        nSize += XDR.Translator.Serializer.GetLongLength(rankingPoint);
        nSize += XDR.Translator.Serializer.GetLongLength(userNo);
        // Both strings are sized with the "utf-8" name, matching the SaveString and LoadString
        // calls.
        nSize += XDR.Translator.Serializer.GetStringLength(nickName, "utf-8");
        nSize += XDR.Translator.Serializer.GetStringLength(photoUrl, "utf-8");
        return nSize;
    }

    public override void Save (BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
          stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The three numeric fields come first, so their offsets after the optional identifier do
        // not depend on the strings.
        XDR.Translator.Serializer.SaveUInt(stream, ranking);
        XDR.Translator.Serializer.SaveLong(stream, rankingPoint);
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveString(stream, nickName, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, photoUrl, "utf-8");
    }

    public override void Load (BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID!=nMsgID)
            {
                throw new XDR.XDRException("_BACCARAT_LEAGUE_RANKING_INFO.Load() - Invalid message identifier");
            }
        }
        // Reads in the order ranking, rankingPoint, userNo, nickName, photoUrl, exactly as Save
        // writes. Reordering fields in only one method assigns every later value to the wrong
        // field.
        ranking=XDR.Translator.Serializer.LoadUInt(stream);
        rankingPoint=XDR.Translator.Serializer.LoadLong(stream);
        userNo=XDR.Translator.Serializer.LoadLong(stream);
        nickName=XDR.Translator.Serializer.LoadString(stream, "utf-8");
        photoUrl=XDR.Translator.Serializer.LoadString(stream, "utf-8");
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
/// Summary of league participation: three unsigned values around a title string, with a double
/// written last through the serializer's double helpers.
/// </summary>
public sealed class _BACCARAT_LEAGUE_HISTORY_SUMMARY : XDR.IMessage
{
    public const int nMsgID = 105905898;
    public _BACCARAT_LEAGUE_HISTORY_SUMMARY()
    {
      bSubMessageFlag = false;
      
    }

    private bool bSubMessageFlag;

    public uint level;
    public string leagueTitle;
    public uint participationCount;
    public uint bestRecordRanking;
    public double bestRecordPercent;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_LEAGUE_HISTORY_SUMMARY";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
          nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nSize += XDR.Translator.Serializer.GetUIntLength(level);
        nSize += XDR.Translator.Serializer.GetStringLength(leagueTitle, "utf-8");
        nSize += XDR.Translator.Serializer.GetUIntLength(participationCount);
        nSize += XDR.Translator.Serializer.GetUIntLength(bestRecordRanking);
        // The double comes last in all three methods. Adding a field in front of it means updating
        // GetLength, Save and Load together.
        nSize += XDR.Translator.Serializer.GetDoubleLength(bestRecordPercent);
        return nSize;
    }

    public override void Save (BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
          stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveUInt(stream, level);
        XDR.Translator.Serializer.SaveString(stream, leagueTitle, "utf-8");
        XDR.Translator.Serializer.SaveUInt(stream, participationCount);
        XDR.Translator.Serializer.SaveUInt(stream, bestRecordRanking);
        XDR.Translator.Serializer.SaveDouble(stream, bestRecordPercent);
    }

    /// <summary>
    /// The identifier is checked first, then the five fields are read in declaration order.
    /// </summary>
    public override void Load (BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID!=nMsgID)
            {
                throw new XDR.XDRException("_BACCARAT_LEAGUE_HISTORY_SUMMARY.Load() - Invalid message identifier");
            }
        }
        level=XDR.Translator.Serializer.LoadUInt(stream);
        leagueTitle=XDR.Translator.Serializer.LoadString(stream, "utf-8");
        participationCount=XDR.Translator.Serializer.LoadUInt(stream);
        bestRecordRanking=XDR.Translator.Serializer.LoadUInt(stream);
        bestRecordPercent=XDR.Translator.Serializer.LoadDouble(stream);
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
/// Detail record that starts with a string, so where level and every later field sit depends on the
/// encoded length of seasonTitle.
/// </summary>
public sealed class _BACCARAT_LEAGUE_HISTORY_DETAIL : XDR.IMessage
{
    public const int nMsgID = 85606762;
    public _BACCARAT_LEAGUE_HISTORY_DETAIL()
    {
      bSubMessageFlag = false;
      
    }

    private bool bSubMessageFlag;

    public string seasonTitle;
    public uint level;
    public string leagueTitle;
    public long rankingPoint;
    public uint ranking;
    public double percent;
    public long rewardChip;
    public long rewardCarat;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_LEAGUE_HISTORY_DETAIL";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
          nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // seasonTitle and leagueTitle are the only strings, sized with the same "utf-8" name that
        // Save and Load use.
        nSize += XDR.Translator.Serializer.GetStringLength(seasonTitle, "utf-8");
        nSize += XDR.Translator.Serializer.GetUIntLength(level);
        nSize += XDR.Translator.Serializer.GetStringLength(leagueTitle, "utf-8");
        nSize += XDR.Translator.Serializer.GetLongLength(rankingPoint);
        nSize += XDR.Translator.Serializer.GetUIntLength(ranking);
        nSize += XDR.Translator.Serializer.GetDoubleLength(percent);
        nSize += XDR.Translator.Serializer.GetLongLength(rewardChip);
        nSize += XDR.Translator.Serializer.GetLongLength(rewardCarat);
        return nSize;
    }

    public override void Save (BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
          stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveString(stream, seasonTitle, "utf-8");
        XDR.Translator.Serializer.SaveUInt(stream, level);
        XDR.Translator.Serializer.SaveString(stream, leagueTitle, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, rankingPoint);
        XDR.Translator.Serializer.SaveUInt(stream, ranking);
        // percent is written as a double between ranking and rewardChip. Load reads it at the same
        // position.
        XDR.Translator.Serializer.SaveDouble(stream, percent);
        XDR.Translator.Serializer.SaveLong(stream, rewardChip);
        XDR.Translator.Serializer.SaveLong(stream, rewardCarat);
    }

    /// <summary>
    /// Two strings are read at different points, so a string that decodes to the wrong length
    /// misplaces every field after it.
    /// </summary>
    public override void Load (BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID!=nMsgID)
            {
                throw new XDR.XDRException("_BACCARAT_LEAGUE_HISTORY_DETAIL.Load() - Invalid message identifier");
            }
        }
        seasonTitle=XDR.Translator.Serializer.LoadString(stream, "utf-8");
        level=XDR.Translator.Serializer.LoadUInt(stream);
        leagueTitle=XDR.Translator.Serializer.LoadString(stream, "utf-8");
        rankingPoint=XDR.Translator.Serializer.LoadLong(stream);
        ranking=XDR.Translator.Serializer.LoadUInt(stream);
        percent=XDR.Translator.Serializer.LoadDouble(stream);
        rewardChip=XDR.Translator.Serializer.LoadLong(stream);
        rewardCarat=XDR.Translator.Serializer.LoadLong(stream);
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
/// League definition: a level, a title and three unsigned range values, written in declaration
/// order.
/// </summary>
public sealed class _BACCARAT_LEAGUE_INFO : XDR.IMessage
{
    public const int nMsgID = 60477978;
    public _BACCARAT_LEAGUE_INFO()
    {
      bSubMessageFlag = false;
      
    }

    private bool bSubMessageFlag;

    public uint level;
    public string leagueTitle;
    public uint upgradeRange;
    public uint keepUpRange;
    public uint downgradeRange;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_LEAGUE_INFO";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
          nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nSize += XDR.Translator.Serializer.GetUIntLength(level);
        nSize += XDR.Translator.Serializer.GetStringLength(leagueTitle, "utf-8");
        // The three range fields are added in the same order that Save writes and Load reads them.
        nSize += XDR.Translator.Serializer.GetUIntLength(upgradeRange);
        nSize += XDR.Translator.Serializer.GetUIntLength(keepUpRange);
        nSize += XDR.Translator.Serializer.GetUIntLength(downgradeRange);
        return nSize;
    }

    public override void Save (BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
          stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveUInt(stream, level);
        XDR.Translator.Serializer.SaveString(stream, leagueTitle, "utf-8");
        XDR.Translator.Serializer.SaveUInt(stream, upgradeRange);
        XDR.Translator.Serializer.SaveUInt(stream, keepUpRange);
        XDR.Translator.Serializer.SaveUInt(stream, downgradeRange);
    }

    /// <summary>
    /// The identifier is checked, then the fields are assigned in the order Save writes them. This
    /// code applies no check on how the three ranges relate to each other.
    /// </summary>
    public override void Load (BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID!=nMsgID)
            {
                throw new XDR.XDRException("_BACCARAT_LEAGUE_INFO.Load() - Invalid message identifier");
            }
        }
        level=XDR.Translator.Serializer.LoadUInt(stream);
        leagueTitle=XDR.Translator.Serializer.LoadString(stream, "utf-8");
        upgradeRange=XDR.Translator.Serializer.LoadUInt(stream);
        keepUpRange=XDR.Translator.Serializer.LoadUInt(stream);
        downgradeRange=XDR.Translator.Serializer.LoadUInt(stream);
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
/// Reward band with two unsigned ranking bounds, an unsigned type value and two 64-bit reward
/// amounts, with no strings or collections.
/// </summary>
public sealed class _BACCARAT_LEAGUE_REWARD_INFO : XDR.IMessage
{
    public const int nMsgID = 160472650;
    public _BACCARAT_LEAGUE_REWARD_INFO()
    {
      bSubMessageFlag = false;
      
    }

    private bool bSubMessageFlag;

    public uint rankingStart;
    public uint rankingEnd;
    public uint rangeType;
    public long rewardChip;
    public long rewardCarat;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_LEAGUE_REWARD_INFO";
    }

    public override int GetLength()
    {
        int nSize = 0;

        if (!bSubMessageFlag)
        {
          // Only when the message is not a sub-message does the identifier count toward the
          // length, matching the conditional write in Save.
          nSize += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nSize += XDR.Translator.Serializer.GetUIntLength(rankingStart);
        nSize += XDR.Translator.Serializer.GetUIntLength(rankingEnd);
        nSize += XDR.Translator.Serializer.GetUIntLength(rangeType);
        nSize += XDR.Translator.Serializer.GetLongLength(rewardChip);
        nSize += XDR.Translator.Serializer.GetLongLength(rewardCarat);
        return nSize;
    }

    public override void Save (BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
          stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveUInt(stream, rankingStart);
        XDR.Translator.Serializer.SaveUInt(stream, rankingEnd);
        XDR.Translator.Serializer.SaveUInt(stream, rangeType);
        XDR.Translator.Serializer.SaveLong(stream, rewardChip);
        XDR.Translator.Serializer.SaveLong(stream, rewardCarat);
    }

    public override void Load (BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID!=nMsgID)
            {
                throw new XDR.XDRException("_BACCARAT_LEAGUE_REWARD_INFO.Load() - Invalid message identifier");
            }
        }
        // rankingStart is read before rankingEnd, as in Save. Load does not check that one is
        // below the other.
        rankingStart=XDR.Translator.Serializer.LoadUInt(stream);
        rankingEnd=XDR.Translator.Serializer.LoadUInt(stream);
        rangeType=XDR.Translator.Serializer.LoadUInt(stream);
        rewardChip=XDR.Translator.Serializer.LoadLong(stream);
        rewardCarat=XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
      this.bSubMessageFlag = bSubMessageFlag;
    }

    /// <summary>
    /// Reports the flag that GetLength, Save and Load consult to decide whether the identifier
    /// prefix is present.
    /// </summary>
    public override bool GetSubMessageFlag()
    {
      return bSubMessageFlag;
    }

}
