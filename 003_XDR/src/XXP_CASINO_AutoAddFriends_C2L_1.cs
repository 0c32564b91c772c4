/*
 * Carries a list of user ID strings as a count-prefixed sequence that can be sized, written and
 * read back. The layout is an optional network-order message ID, then a 32-bit element count
 * written directly with BinaryWriter, then each string through Serializer in utf-8. GetLength,
 * Save and Load must walk these parts in the same order. All three read the private sub message
 * flag to decide whether the ID header comes first.
 */
using System.IO;
using XDR;
using XDR.Translator;
using System.Collections.Generic;

public sealed class XXP_CASINO_AutoAddFriends_C2L_1 : IMessage
{
    public const int nMsgID = 142656442;

    // sub message flag, its value will be true when it use by other message
    private bool bSubMessageFlag;

    /// <summary>
    /// Starts as an empty list, so Save writes a count of zero and GetLength adds no string lengths
    /// when nothing has been added.
    /// </summary>
    public List<string> opponentUserIDs = new List<string>();

    public XXP_CASINO_AutoAddFriends_C2L_1()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return (int)nMsgID;
    }

    public override string GetName()
    {
        return "XXP_CASINO_AutoAddFriends_C2L_1";
    }

    public override int GetLength()
    {
        int length = 0;

        // msg id
        if (false == this.bSubMessageFlag)
        {
            length += Serializer.GetIntLength((int)nMsgID);
        }


        // count
        length += 4;

        // data
        foreach (string data in this.opponentUserIDs)
        {
            // The fixed 4 added above matches the Int32 count that Save writes with stream.Write.
            // For two IDs the total is the header (if present) plus 4 plus both string lengths,
            // each taken with the same utf-8 encoding Save uses.
            length += Serializer.GetStringLength(data, "utf-8");
        }

        return length;
    }

    /// <summary>
    /// save message
    /// </summary>
    /// <param name="stream">input</param>
    /// <returns>none</returns>
    public override void Save(BinaryWriter stream)
    {
        if (false == this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder((int)XXP_CASINO_AutoAddFriends_C2L_1.nMsgID));
        }
        // The count goes out in network order ahead of the strings, so Load knows how many strings
        // to read.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.opponentUserIDs.Count));
        foreach (string data in this.opponentUserIDs)
        {
            Serializer.SaveString(stream, (string)data, "utf-8");
        }

    }

    /// <summary>
    /// read message
    /// </summary>
    /// <param name="stream">input</param>
    /// <returns>none</returns>
    public override void Load(BinaryReader stream)
    {
        if (false == this.bSubMessageFlag)
        {
            int nTestMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTestMsgID != (int)XXP_CASINO_AutoAddFriends_C2L_1.nMsgID)
            {
                throw new XDRException("XXP_CASINO_AutoAddFriends_C2L_1.Load() - Invalid message identifier");
            }
        }
        // Clearing first means a reused instance ends up holding only the IDs just loaded, not old
        // IDs followed by new ones.
        this.opponentUserIDs.Clear();
        int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A zero or negative count skips the loop and leaves the list empty.
        for (int i = 0; i < count; i++)
        {
            string data = Serializer.LoadString(stream, "utf-8");
            this.opponentUserIDs.Add(data);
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

}
