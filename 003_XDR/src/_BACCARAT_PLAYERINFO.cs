/*
 * Serializes a composite of two nested messages, a _BACCARAT_USERINFO followed by a
 * _BACCARAT_WIN_BET, after an optional identifier header. Each nested part is sized, written and
 * read through the Serializer message helpers, so each part's own methods decide its layout. Load
 * fills the existing nested instances rather than replacing them.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _BACCARAT_PLAYERINFO : XDR.IMessage
{
    public const int nMsgID = 168523514;
    private bool bSubMessageFlag;
    /// <summary>
    /// Created by the initializer so that Load has instances to pass to Serializer.LoadMessage,
    /// which fills them in place.
    /// </summary>
    public _BACCARAT_USERINFO info = new _BACCARAT_USERINFO();
    public _BACCARAT_WIN_BET winBet = new _BACCARAT_WIN_BET();

    public _BACCARAT_PLAYERINFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_BACCARAT_PLAYERINFO";
    }

    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }

        // The total is the header plus whatever each nested message reports through
        // GetMessageLength.
        nSize += Serializer.GetMessageLength(info);

        nSize += Serializer.GetMessageLength(winBet);
        return nSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // info must come before winBet here, in Load and in GetLength, because the reader has no
        // marker to tell the two parts apart.
        Serializer.SaveMessage(stream, info);
        Serializer.SaveMessage(stream, winBet);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("_BACCARAT_PLAYERINFO.Load() - Invalid message identifier");
            }
        }
        Serializer.LoadMessage(stream, info);
        Serializer.LoadMessage(stream, winBet);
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
