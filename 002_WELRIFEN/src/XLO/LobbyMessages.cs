using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

namespace XLO.Client
{
    /// <summary>
    /// Result and disconnect codes of the lobby client. 0 is success; transport errors are passed
    /// on with the transport's own values.
    /// </summary>
    public static class XLOError
    {
        public const int NO_ERROR = 0;
        public const int NOT_INITED = 0x114001;
        public const int INVALID_PARAM = 0x114002;
        public const int NOT_CONNECTED = 0x114003;
        public const int CONNECT_FAILED = 0x114004;
        public const int SEND_FAILED = 0x114005;
        public const int ALIVE_TIMEOUT = 0x114006;
        public const int BAD_MESSAGE = 0x114007;
        public const int ALREADY_INITED = 0x114008;
    }

    /// <summary>
    /// The lobby protocol, one XDR message per transport frame. The client sends ReqJoinLobby
    /// (join or restore, with the ticket and the join package), ReqSendToLobby, ReqLeaveLobby and
    /// ReqAlive; the server answers AnsJoinLobby, AnsLeaveLobby and AnsAlive, and sends
    /// NtfReceiveFromLobby and NtfKicked on its own. Every payload holds XDR messages framed as the
    /// game frames them (a 4-byte length, then the message with its id).
    /// </summary>
    internal abstract class LobbyMessage : IMessage
    {
        private bool bSubMessageFlag;

        public override string GetName()
        {
            return GetType().Name;
        }

        public override int GetLength()
        {
            return (bSubMessageFlag ? 0 : Serializer.GetIntLength(GetID())) + GetFieldsLength();
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(GetID()));
            }
            SaveFields(stream);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != GetID())
            {
                throw new XDRException(GetName() + ".Load() - Invalid message identifier");
            }
            LoadFields(stream);
        }

        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }

        protected virtual int GetFieldsLength() { return 0; }
        protected virtual void SaveFields(BinaryWriter stream) { }
        protected virtual void LoadFields(BinaryReader stream) { }

        // A byte list is its count (4 bytes, big-endian) and then the bytes.
        protected static int GetBytesLength(List<byte> bytes)
        {
            return 4 + bytes.Count;
        }

        protected static void SaveBytes(BinaryWriter stream, List<byte> bytes)
        {
            stream.Write(IPAddress.HostToNetworkOrder(bytes.Count));
            stream.Write(bytes.ToArray());
        }

        protected static void LoadBytes(BinaryReader stream, List<byte> bytes)
        {
            bytes.Clear();
            int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (count < 0)
            {
                throw new XDRException("negative byte count");
            }
            byte[] read = stream.ReadBytes(count);
            if (read.Length != count)
            {
                throw new XDRException("byte list shorter than its count");
            }
            bytes.AddRange(read);
        }

        /// <summary>
        /// Decodes one lobby message from a frame, or returns null when the id is not one of them or
        /// the bytes do not hold it.
        /// </summary>
        internal static LobbyMessage Read(byte[] data, int size)
        {
            if (data == null || size < 4)
            {
                return null;
            }
            LobbyMessage message;
            switch (IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(data, 0)))
            {
                case ReqJoinLobby.nMsgID: message = new ReqJoinLobby(); break;
                case AnsJoinLobby.nMsgID: message = new AnsJoinLobby(); break;
                case ReqSendToLobby.nMsgID: message = new ReqSendToLobby(); break;
                case NtfReceiveFromLobby.nMsgID: message = new NtfReceiveFromLobby(); break;
                case ReqLeaveLobby.nMsgID: message = new ReqLeaveLobby(); break;
                case AnsLeaveLobby.nMsgID: message = new AnsLeaveLobby(); break;
                case ReqAlive.nMsgID: message = new ReqAlive(); break;
                case AnsAlive.nMsgID: message = new AnsAlive(); break;
                case NtfKicked.nMsgID: message = new NtfKicked(); break;
                default: return null;
            }
            try
            {
                using (BinaryReader reader = new BinaryReader(new MemoryStream(data, 0, size)))
                {
                    message.Load(reader);
                }
            }
            catch (System.Exception)
            {
                return null;
            }
            return message;
        }

        internal byte[] ToBytes()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(ms);
                Save(writer);
                writer.Flush();
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// Join (restore false) or restore (restore true) with the member number, the ticket and the
    /// join package.
    /// </summary>
    internal sealed class ReqJoinLobby : LobbyMessage
    {
        public const int nMsgID = 258594090;
        public long memberNo;
        public bool restore;
        public List<byte> ticket = new List<byte>();
        public List<byte> payload = new List<byte>();

        public override int GetID() { return nMsgID; }

        protected override int GetFieldsLength()
        {
            return Serializer.GetLongLength(memberNo) + Serializer.GetBooleanLength(restore) + GetBytesLength(ticket) + GetBytesLength(payload);
        }

        protected override void SaveFields(BinaryWriter stream)
        {
            Serializer.SaveLong(stream, memberNo);
            Serializer.SaveBoolean(stream, restore);
            SaveBytes(stream, ticket);
            SaveBytes(stream, payload);
        }

        protected override void LoadFields(BinaryReader stream)
        {
            memberNo = Serializer.LoadLong(stream);
            restore = Serializer.LoadBoolean(stream);
            LoadBytes(stream, ticket);
            LoadBytes(stream, payload);
        }
    }

    /// <summary>
    /// The answer to ReqJoinLobby: errorCode 0 joins, and payload holds the answers to the join
    /// package.
    /// </summary>
    internal sealed class AnsJoinLobby : LobbyMessage
    {
        public const int nMsgID = 177220410;
        public bool restore;
        public int errorCode;
        public List<byte> payload = new List<byte>();

        public override int GetID() { return nMsgID; }

        protected override int GetFieldsLength()
        {
            return Serializer.GetBooleanLength(restore) + Serializer.GetIntLength(errorCode) + GetBytesLength(payload);
        }

        protected override void SaveFields(BinaryWriter stream)
        {
            Serializer.SaveBoolean(stream, restore);
            Serializer.SaveInt(stream, errorCode);
            SaveBytes(stream, payload);
        }

        protected override void LoadFields(BinaryReader stream)
        {
            restore = Serializer.LoadBoolean(stream);
            errorCode = Serializer.LoadInt(stream);
            LoadBytes(stream, payload);
        }
    }

    /// <summary>
    /// Base of the messages that carry a payload and nothing else.
    /// </summary>
    internal abstract class LobbyPayloadMessage : LobbyMessage
    {
        public List<byte> payload = new List<byte>();

        protected override int GetFieldsLength() { return GetBytesLength(payload); }
        protected override void SaveFields(BinaryWriter stream) { SaveBytes(stream, payload); }
        protected override void LoadFields(BinaryReader stream) { LoadBytes(stream, payload); }
    }

    /// <summary>
    /// Client to server: messages for the lobby (and, inside them, for rooms).
    /// </summary>
    internal sealed class ReqSendToLobby : LobbyPayloadMessage
    {
        public const int nMsgID = 73460458;
        public override int GetID() { return nMsgID; }
    }

    /// <summary>
    /// Server to client: messages from the lobby, answers and pushes alike.
    /// </summary>
    internal sealed class NtfReceiveFromLobby : LobbyPayloadMessage
    {
        public const int nMsgID = 256196122;
        public override int GetID() { return nMsgID; }
    }

    internal sealed class ReqLeaveLobby : LobbyPayloadMessage
    {
        public const int nMsgID = 214270026;
        public override int GetID() { return nMsgID; }
    }

    /// <summary>
    /// The answer to ReqLeaveLobby; the client closes the connection when it arrives.
    /// </summary>
    internal sealed class AnsLeaveLobby : LobbyMessage
    {
        public const int nMsgID = 150465386;
        public int errorCode;
        public List<byte> payload = new List<byte>();

        public override int GetID() { return nMsgID; }

        protected override int GetFieldsLength()
        {
            return Serializer.GetIntLength(errorCode) + GetBytesLength(payload);
        }

        protected override void SaveFields(BinaryWriter stream)
        {
            Serializer.SaveInt(stream, errorCode);
            SaveBytes(stream, payload);
        }

        protected override void LoadFields(BinaryReader stream)
        {
            errorCode = Serializer.LoadInt(stream);
            LoadBytes(stream, payload);
        }
    }

    /// <summary>
    /// Keep-alive: the client sends one every alive interval, and the server answers each.
    /// </summary>
    internal sealed class ReqAlive : LobbyMessage
    {
        public const int nMsgID = 249157882;
        public override int GetID() { return nMsgID; }
    }

    internal sealed class AnsAlive : LobbyMessage
    {
        public const int nMsgID = 188513370;
        public override int GetID() { return nMsgID; }
    }

    /// <summary>
    /// Server to client: the session is ended by the server with a reason; the client closes the
    /// connection.
    /// </summary>
    internal sealed class NtfKicked : LobbyMessage
    {
        public const int nMsgID = 16383274;
        public int reason;
        public List<byte> payload = new List<byte>();

        public override int GetID() { return nMsgID; }

        protected override int GetFieldsLength()
        {
            return Serializer.GetIntLength(reason) + GetBytesLength(payload);
        }

        protected override void SaveFields(BinaryWriter stream)
        {
            Serializer.SaveInt(stream, reason);
            SaveBytes(stream, payload);
        }

        protected override void LoadFields(BinaryReader stream)
        {
            reason = Serializer.LoadInt(stream);
            LoadBytes(stream, payload);
        }
    }
}
