/*
 * Serializes a list of _BACCARAT_POTINFO messages. The wire form is an optional identifier, then a
 * 4-byte big-endian count, then each element written through Serializer.SaveMessage. Load clears
 * potList and rebuilds it with a new _BACCARAT_POTINFO per entry, and each of those reads its own
 * count and longs. The result is a two-level nested layout, where an error inside any inner list
 * breaks reading of the whole outer list.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _BACCARAT_POTLIST : XDR.IMessage
{
    public const int nMsgID = 35360202;
    private bool bSubMessageFlag;
    public List<_BACCARAT_POTINFO> potList = new List<_BACCARAT_POTINFO>();

    public _BACCARAT_POTLIST()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_POTLIST";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        // Counts the raw int that Save writes for potList.Count; each element then adds what
        // GetMessageLength reports for it.
        nSize += 4;
        foreach (IMessage _potList in potList)
        {
            nSize += Serializer.GetMessageLength(_potList);

        }
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        stream.Write(IPAddress.HostToNetworkOrder(potList.Count));

        foreach (IMessage _potList in potList)
        {
            Serializer.SaveMessage(stream, _potList);

        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("_BACCARAT_POTLIST.Load() - Invalid message identifier");
            }
        }
        // Cleared before the count is read, so a reused instance holds only the entries from this
        // stream.
        potList.Clear();

        int _potListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Zero or negative counts leave potList empty.
        for (int potListIndex = 0; potListIndex < _potListCount; potListIndex++)
        {
            // A fresh instance per entry keeps the entries independent; adding one shared object
            // repeatedly would put the same reference in every slot.
            _BACCARAT_POTINFO _potList = new _BACCARAT_POTINFO();
            Serializer.LoadMessage(stream, _potList);

            potList.Add(_potList);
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
