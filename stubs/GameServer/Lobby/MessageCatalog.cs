// Stand-in for the game server: the XDR message classes of Assembly-CSharp found by reflection
// (by nMsgID and by name), the framing of a lobby payload, and which answer pairs a request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using XDR;

namespace GameServer.Lobby
{
    public static class MessageCatalog
    {
        private static readonly Dictionary<int, Type> byId_ = new Dictionary<int, Type>();
        private static readonly Dictionary<string, Type> byName_ = new Dictionary<string, Type>();

        static MessageCatalog()
        {
            foreach (Type type in typeof(IMessage).Assembly.GetTypes())
            {
                if (type.IsAbstract || !type.IsSubclassOf(typeof(IMessage)) || type.GetConstructor(Type.EmptyTypes) == null)
                {
                    continue;
                }
                FieldInfo id = type.GetField("nMsgID", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (id == null)
                {
                    continue;
                }
                int value = Convert.ToInt32(id.GetValue(null));
                if (!byId_.ContainsKey(value))
                {
                    byId_[value] = type;
                }
                if (!byName_.ContainsKey(type.Name))
                {
                    byName_[type.Name] = type;
                }
            }
        }

        public static Type FindById(int id)
        {
            Type type;
            return byId_.TryGetValue(id, out type) ? type : null;
        }

        public static Type FindByName(string name)
        {
            Type type;
            return byName_.TryGetValue(name, out type) ? type : null;
        }

        public static IMessage Create(Type type)
        {
            return (IMessage)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Reads a lobby payload as XLOController.LoadMessages does: records of a 4-byte length (the
        /// id and the body) and the 4-byte id; a known id is decoded from the stream and reading goes
        /// on where the body ended, an unknown one is skipped by its length. unknown collects the ids
        /// that were skipped.
        /// </summary>
        public static List<IMessage> Decode(byte[] payload, List<int> unknown)
        {
            List<IMessage> result = new List<IMessage>();
            if (payload == null)
            {
                return result;
            }
            MemoryStream ms = new MemoryStream(payload);
            BinaryReader reader = new BinaryReader(ms);
            while (ms.Position <= ms.Length - 8)
            {
                int length = XDR.Translator.Serializer.LoadInt(reader);
                int id = XDR.Translator.Serializer.LoadInt(reader);
                Type type = FindById(id);
                if (type == null)
                {
                    if (unknown != null)
                    {
                        unknown.Add(id);
                    }
                    if (length - 4 > 0)
                    {
                        ms.Seek(length - 4, SeekOrigin.Current);
                    }
                    continue;
                }
                IMessage message = Create(type);
                XDR.Translator.Serializer.LoadMessage(reader, message);
                message.SetSubMessageFlag(false);
                result.Add(message);
            }
            return result;
        }

        /// <summary>
        /// Frames messages as XLOController.SaveMessages does, with the length of what each message
        /// actually wrote.
        /// </summary>
        public static byte[] Encode(IEnumerable<IMessage> messages)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(ms);
                foreach (IMessage message in messages)
                {
                    message.SetSubMessageFlag(false);
                    MemoryStream body = new MemoryStream();
                    BinaryWriter bodyWriter = new BinaryWriter(body);
                    message.Save(bodyWriter);
                    bodyWriter.Flush();
                    XDR.Translator.Serializer.SaveInt(writer, (int)body.Length);
                    writer.Write(body.ToArray());
                }
                writer.Flush();
                return ms.ToArray();
            }
        }

        private static readonly Regex version_ = new Regex(@"^(.*?)(?:_(\d+))?$");

        /// <summary>
        /// A request is a message from the client: _C2L_ (to the lobby), _C2R_ (to a room), or the
        /// lobby login ...ToS.
        /// </summary>
        public static bool IsRequest(string name)
        {
            return Regex.IsMatch(name, @"_C2[LR](_|$)") || Regex.IsMatch(name, @"ToS(_\d+)?$");
        }

        /// <summary>
        /// The answer type of a request, by name: _C2L_ -> _L2C_, _C2R_ -> _R2C_, XR_Req_ -> XR_Ans_
        /// (when no such XR_Ans_ exists, XR_Req_ stays: XR_Req_Send_C2R_1 -> XR_Req_Send_R2C_1), and
        /// ...ToS -> ...ToC. Of the versions (the trailing _N) the same number is taken when it
        /// exists, otherwise the highest one (or the name without a number). Null when none exists.
        /// </summary>
        public static Type PairOf(Type request)
        {
            string name = request.Name;
            if (!IsRequest(name))
            {
                return null;
            }
            string swapped = Regex.Replace(name, @"_C2L(?=_|$)", "_L2C");
            swapped = Regex.Replace(swapped, @"_C2R(?=_|$)", "_R2C");
            swapped = Regex.Replace(swapped, @"ToS(?=_\d+$|$)", "ToC");
            List<string> candidates = new List<string>();
            if (swapped.StartsWith("XR_Req_", StringComparison.Ordinal))
            {
                candidates.Add("XR_Ans_" + swapped.Substring("XR_Req_".Length));
            }
            candidates.Add(swapped);

            foreach (string candidate in candidates)
            {
                Type type = FindVersion(candidate);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        private static Type FindVersion(string name)
        {
            Type exact = FindByName(name);
            if (exact != null)
            {
                return exact;
            }
            string stem = version_.Match(name).Groups[1].Value;
            Type best = FindByName(stem);
            int bestVersion = -1;
            foreach (KeyValuePair<string, Type> entry in byName_)
            {
                if (entry.Key.StartsWith(stem + "_", StringComparison.Ordinal))
                {
                    int version;
                    if (int.TryParse(entry.Key.Substring(stem.Length + 1), out version) && version > bestVersion)
                    {
                        bestVersion = version;
                        best = entry.Value;
                    }
                }
            }
            return best;
        }
    }
}
