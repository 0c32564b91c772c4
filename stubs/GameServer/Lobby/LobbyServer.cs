// Stand-in for the game server: the lobby side. It speaks the lobby protocol of the XLO client
// (XLO.Client ReqJoinLobby / ReqSendToLobby / ReqLeaveLobby / ReqAlive and their answers, NtfKicked)
// over the TransportServer, prints every message it gets or sends with its fields, and answers each
// request of a payload with its paired answer type (MessageCatalog.PairOf): fields copied by name from
// the request, then overlaid with what the console set with `reply`. It holds no game rules.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using GameServer.Transport;
using XDR;
using XLO.Client;

namespace GameServer.Lobby
{
    public sealed class LobbyServer
    {
        // The reason a `kick` without one sends.
        public const int DefaultKickReason = 1;

        private sealed class Session
        {
            public volatile bool joined;
        }

        public LobbyServer(TransportServer transport, Action<string> output)
        {
            transport_ = transport;
            output_ = output ?? (line => { });
            transport.OnConnected += conn => { conn.Tag = new Session(); connections_[conn.Id] = conn; };
            transport.OnClosed += conn => { TransportConnection removed; connections_.TryRemove(conn.Id, out removed); };
            transport.OnPayload += OnPayload;
        }

        /// <summary>
        /// When false the server stops answering keep-alives (the clients then time out).
        /// </summary>
        public bool AnswerKeepAlive { get; set; } = true;

        #region -Protocol-
        private void OnPayload(TransportConnection conn, byte[] data)
        {
            Session session = conn.Tag as Session;
            List<string> lines = new List<string>();
            string who = conn.ToString();
            LobbyMessage message = LobbyMessage.Read(data, data.Length);
            try
            {
                if (message == null || session == null)
                {
                    lines.Add(who + " <- not a lobby message (" + data.Length + " bytes): closed");
                    transport_.Close(conn);
                    return;
                }
                if (message is ReqAlive)
                {
                    if (AnswerKeepAlive)
                    {
                        Send(conn, new AnsAlive(), null, null);
                    }
                    return;
                }

                lines.Add(who + " <- " + LobbyLine(message));
                ReqJoinLobby join = message as ReqJoinLobby;
                ReqSendToLobby send = message as ReqSendToLobby;
                ReqLeaveLobby leave = message as ReqLeaveLobby;
                if (join != null)
                {
                    List<IMessage> answers = Answer(who, join.payload.ToArray(), lines);
                    AnsJoinLobby ans = new AnsJoinLobby();
                    ans.restore = join.restore;
                    ans.errorCode = 0;
                    session.joined = true;
                    Send(conn, ans, answers, lines);
                }
                else if (send != null && session.joined)
                {
                    List<IMessage> answers = Answer(who, send.payload.ToArray(), lines);
                    if (answers.Count > 0)
                    {
                        Send(conn, new NtfReceiveFromLobby(), answers, lines);
                    }
                }
                else if (leave != null && session.joined)
                {
                    List<IMessage> answers = Answer(who, leave.payload.ToArray(), lines);
                    session.joined = false;
                    Send(conn, new AnsLeaveLobby(), answers, lines);
                }
                else
                {
                    lines.Add(who + "    (not joined: ignored)");
                }
            }
            finally
            {
                Print(lines);
            }
        }

        /// <summary>
        /// Prints the messages of a payload and makes the answer of each request.
        /// </summary>
        private List<IMessage> Answer(string who, byte[] payload, List<string> lines)
        {
            List<int> unknown = new List<int>();
            List<IMessage> requests;
            try
            {
                requests = MessageCatalog.Decode(payload, unknown);
            }
            catch (Exception ex)
            {
                lines.Add(who + "    <- payload not readable: " + ex.Message);
                return new List<IMessage>();
            }
            foreach (int id in unknown)
            {
                lines.Add(who + "    <- unknown message id " + id);
            }

            List<IMessage> answers = new List<IMessage>();
            foreach (IMessage request in requests)
            {
                lines.Add(who + "    <- " + MessageText.ToLine(request));
                Type type = MessageCatalog.PairOf(request.GetType());
                if (type == null || IsOff(type.Name))
                {
                    continue;
                }
                IMessage answer = MessageCatalog.Create(type);
                MessageText.CopyByName(request, answer);
                JsonObject overlay = GetReply(type.Name);
                if (overlay != null)
                {
                    MessageText.Apply(answer, overlay);
                }
                MessageText.Normalize(answer);
                answers.Add(answer);
            }
            return answers;
        }

        /// <summary>
        /// Sends a lobby message; messages, when given, go in its payload.
        /// </summary>
        private bool Send(TransportConnection conn, LobbyMessage message, List<IMessage> messages, List<string> lines)
        {
            if (messages != null)
            {
                FieldInfo payload = message.GetType().GetField("payload");
                ((List<byte>)payload.GetValue(message)).AddRange(MessageCatalog.Encode(messages));
            }
            bool sent = transport_.Send(conn, message.ToBytes());
            if (lines != null)
            {
                lines.Add(conn + " -> " + LobbyLine(message) + (sent ? "" : " (send failed)"));
                if (messages != null)
                {
                    foreach (IMessage m in messages)
                    {
                        lines.Add(conn + "    -> " + MessageText.ToLine(m));
                    }
                }
            }
            return sent;
        }

        /// <summary>
        /// A lobby message as a line, without its payload (its messages have lines of their own);
        /// the ticket shows as text.
        /// </summary>
        private static string LobbyLine(LobbyMessage message)
        {
            StringBuilder sb = new StringBuilder(message.GetName()).Append(" {");
            bool first = true;
            foreach (FieldInfo field in message.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.Name == "payload")
                {
                    continue;
                }
                if (!first) sb.Append(',');
                first = false;
                object value = field.GetValue(message);
                List<byte> bytes = value as List<byte>;
                sb.Append(JsonSerializer.Serialize(field.Name)).Append(':')
                  .Append(bytes != null ? JsonSerializer.Serialize(Encoding.UTF8.GetString(bytes.ToArray())) : MessageText.ToJson(value));
            }
            return sb.Append('}').ToString();
        }
        #endregion

        #region -Console-
        /// <summary>
        /// Runs one console line; false for quit.
        /// </summary>
        public bool Command(string line)
        {
            line = line.Trim();
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            try
            {
                switch (verb)
                {
                    case "":
                        break;
                    case "reply":
                        Reply(rest);
                        break;
                    case "push":
                        Push(rest);
                        break;
                    case "kick":
                        Kick(rest.Length == 0 ? DefaultKickReason : int.Parse(rest));
                        break;
                    case "quit":
                        return false;
                    default:
                        output_("commands: reply <Type> <json>|off|on | push <Type> [<json>] [<Type> [<json>] ...] | kick [reason] | quit");
                        break;
                }
            }
            catch (Exception ex)
            {
                output_(verb + ": " + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// reply &lt;Type&gt; &lt;json&gt;: field values for the later answers of that type. A later
        /// reply for the same type replaces the fields it names and keeps the others.
        /// reply &lt;Type&gt; off: no more answers of that type (the console pushes them itself, or
        /// the client's message is a notice its name pairs with the server's own); on: again.
        /// </summary>
        public void Reply(string text)
        {
            string[] words = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && (words[1] == "off" || words[1] == "on"))
            {
                Type answer = MessageCatalog.FindByName(words[0]);
                if (answer == null)
                {
                    throw new ArgumentException("no message type " + words[0]);
                }
                lock (replies_)
                {
                    if (words[1] == "off") off_.Add(answer.Name); else off_.Remove(answer.Name);
                }
                output_("reply " + answer.Name + " " + words[1]);
                return;
            }
            int pos = 0;
            List<KeyValuePair<Type, JsonObject>> parsed = ParseMessages(text, ref pos);
            if (parsed.Count != 1)
            {
                throw new ArgumentException("reply takes one type and its json");
            }
            Type type = parsed[0].Key;
            JsonObject json = parsed[0].Value;
            // Applied once to a blank message so that a wrong field shows now, not at the answer.
            MessageText.Apply(MessageCatalog.Create(type), json);
            lock (replies_)
            {
                JsonObject stored;
                if (!replies_.TryGetValue(type.Name, out stored))
                {
                    stored = new JsonObject();
                    replies_[type.Name] = stored;
                }
                foreach (KeyValuePair<string, JsonNode> property in json)
                {
                    stored[property.Key] = property.Value == null ? null : property.Value.DeepClone();
                }
                output_("reply " + type.Name + " " + stored.ToJsonString());
            }
        }

        private bool IsOff(string typeName)
        {
            lock (replies_)
            {
                return off_.Contains(typeName);
            }
        }

        private JsonObject GetReply(string typeName)
        {
            lock (replies_)
            {
                JsonObject stored;
                return replies_.TryGetValue(typeName, out stored) ? (JsonObject)stored.DeepClone() : null;
            }
        }

        /// <summary>
        /// push &lt;Type&gt; [&lt;json&gt;] ...: the messages, in one lobby payload, to every joined
        /// client now (a room message goes with its XR_Req_Send_R2C_1 header in front of it).
        /// </summary>
        public int Push(string text)
        {
            int pos = 0;
            List<KeyValuePair<Type, JsonObject>> parsed = ParseMessages(text, ref pos);
            if (parsed.Count == 0)
            {
                throw new ArgumentException("push takes a type");
            }
            List<IMessage> messages = new List<IMessage>();
            foreach (KeyValuePair<Type, JsonObject> entry in parsed)
            {
                IMessage message = MessageCatalog.Create(entry.Key);
                MessageText.Normalize(message);
                if (entry.Value != null)
                {
                    MessageText.Apply(message, entry.Value);
                    MessageText.Normalize(message);
                }
                messages.Add(message);
            }

            int count = 0;
            List<string> lines = new List<string>();
            foreach (TransportConnection conn in Joined())
            {
                if (Send(conn, new NtfReceiveFromLobby(), messages, lines))
                {
                    count++;
                }
            }
            if (count == 0)
            {
                lines.Add("push: no joined client");
            }
            Print(lines);
            return count;
        }

        /// <summary>
        /// kick [reason]: ends the session of every joined client.
        /// </summary>
        public int Kick(int reason)
        {
            int count = 0;
            List<string> lines = new List<string>();
            foreach (TransportConnection conn in Joined())
            {
                ((Session)conn.Tag).joined = false;
                NtfKicked kicked = new NtfKicked();
                kicked.reason = reason;
                if (Send(conn, kicked, null, lines))
                {
                    count++;
                }
            }
            if (count == 0)
            {
                lines.Add("kick: no joined client");
            }
            Print(lines);
            return count;
        }

        private List<TransportConnection> Joined()
        {
            List<TransportConnection> result = new List<TransportConnection>();
            foreach (TransportConnection conn in connections_.Values)
            {
                Session session = conn.Tag as Session;
                if (session != null && session.joined)
                {
                    result.Add(conn);
                }
            }
            result.Sort((a, b) => a.Id.CompareTo(b.Id));
            return result;
        }

        /// <summary>
        /// Reads "Type [json] Type [json] ...": each type name, and the JSON object after it if one
        /// follows.
        /// </summary>
        private static List<KeyValuePair<Type, JsonObject>> ParseMessages(string text, ref int pos)
        {
            List<KeyValuePair<Type, JsonObject>> result = new List<KeyValuePair<Type, JsonObject>>();
            while (true)
            {
                SkipSpaces(text, ref pos);
                if (pos >= text.Length)
                {
                    return result;
                }
                int start = pos;
                while (pos < text.Length && !char.IsWhiteSpace(text[pos]) && text[pos] != '{')
                {
                    pos++;
                }
                string name = text.Substring(start, pos - start);
                Type type = MessageCatalog.FindByName(name);
                if (type == null)
                {
                    throw new ArgumentException("no message type " + name);
                }
                SkipSpaces(text, ref pos);
                JsonObject json = null;
                if (pos < text.Length && text[pos] == '{')
                {
                    string value = ReadJsonValue(text, ref pos);
                    json = JsonNode.Parse(value) as JsonObject;
                }
                result.Add(new KeyValuePair<Type, JsonObject>(type, json ?? new JsonObject()));
            }
        }

        private static void SkipSpaces(string text, ref int pos)
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        // One JSON object from pos: braces and brackets counted outside strings.
        private static string ReadJsonValue(string text, ref int pos)
        {
            int start = pos;
            int depth = 0;
            bool inString = false;
            for (; pos < text.Length; pos++)
            {
                char c = text[pos];
                if (inString)
                {
                    if (c == '\\') pos++;
                    else if (c == '"') inString = false;
                    continue;
                }
                if (c == '"') inString = true;
                else if (c == '{' || c == '[') depth++;
                else if ((c == '}' || c == ']') && --depth == 0)
                {
                    pos++;
                    return text.Substring(start, pos - start);
                }
            }
            throw new ArgumentException("json not closed: " + text.Substring(start));
        }
        #endregion

        private void Print(List<string> lines)
        {
            lock (printLock_)
            {
                foreach (string line in lines)
                {
                    output_(line);
                }
            }
        }

        private readonly TransportServer transport_;
        private readonly Action<string> output_;
        private readonly object printLock_ = new object();
        private readonly ConcurrentDictionary<int, TransportConnection> connections_ = new ConcurrentDictionary<int, TransportConnection>();
        private readonly Dictionary<string, JsonObject> replies_ = new Dictionary<string, JsonObject>();
        private readonly HashSet<string> off_ = new HashSet<string>();
    }
}
