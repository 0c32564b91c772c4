/*
 * Serializes a list of long values as a 4-byte big-endian count followed by each element, after an
 * optional identifier header. GetLength adds four for the count plus each element's size. Save
 * writes the count and then the elements. Load clears the list and refills it from the stream.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _BACCARAT_POTINFO : XDR.IMessage
{
    public const int nMsgID = 164881258;
    private bool bSubMessageFlag;
    /// <summary>
    /// Initialized here because Load calls Clear on it and GetLength and Save enumerate it.
    /// </summary>
    public List<long> potInfo = new List<long>();

    public _BACCARAT_POTINFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_POTINFO";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        // Four bytes for the count, which Save writes as a raw int; for example, three entries
        // cost 4 plus three GetLongLength terms.
        nSize += 4;
        foreach (long _potInfo in potInfo)
        {
            nSize += Serializer.GetLongLength(_potInfo);

        }
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count is written directly with stream.Write, not through Serializer, and Load reads
        // it back the same raw way.
        stream.Write(IPAddress.HostToNetworkOrder(potInfo.Count));

        foreach (long _potInfo in potInfo)
        {
            Serializer.SaveLong(stream, _potInfo);

        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("_BACCARAT_POTINFO.Load() - Invalid message identifier");
            }
        }
        // Clearing first means a reused instance ends up holding only the values just read,
        // instead of having them appended to older ones.
        potInfo.Clear();

        // A count of zero or less skips the loop and leaves the list empty.
        int _potInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int potInfoIndex = 0; potInfoIndex < _potInfoCount; potInfoIndex++)
        {
            long _potInfo = Serializer.LoadLong(stream);

            potInfo.Add(_potInfo);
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
