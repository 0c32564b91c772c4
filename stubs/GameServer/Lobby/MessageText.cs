// Stand-in for the game server: XDR messages as text. A message prints as its name and a JSON
// object of its public fields (nested messages as objects, lists as arrays); JSON sets fields the
// same way; answers take the fields of their request by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using XDR;

namespace GameServer.Lobby
{
    public static class MessageText
    {
        private static FieldInfo[] Fields(Type type)
        {
            return type.GetFields(BindingFlags.Instance | BindingFlags.Public);
        }

        /// <summary>
        /// One line: the name and the fields.
        /// </summary>
        public static string ToLine(IMessage message)
        {
            StringBuilder sb = new StringBuilder(message.GetType().Name).Append(' ');
            Write(sb, message);
            return sb.ToString();
        }

        public static string ToJson(object value)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, value);
            return sb.ToString();
        }

        private static void Write(StringBuilder sb, object value)
        {
            if (value == null)
            {
                sb.Append("null");
            }
            else if (value is string || value is char)
            {
                sb.Append(JsonSerializer.Serialize(value.ToString()));
            }
            else if (value is bool)
            {
                sb.Append((bool)value ? "true" : "false");
            }
            else if (value is Enum)
            {
                sb.Append(System.Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            }
            else if (value is float || value is double)
            {
                sb.Append(System.Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value is IConvertible)
            {
                sb.Append(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is IDictionary)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    sb.Append(JsonSerializer.Serialize(System.Convert.ToString(entry.Key, CultureInfo.InvariantCulture))).Append(':');
                    Write(sb, entry.Value);
                }
                sb.Append('}');
            }
            else if (value is IList)
            {
                sb.Append('[');
                bool first = true;
                foreach (object item in (IList)value)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    Write(sb, item);
                }
                sb.Append(']');
            }
            else
            {
                sb.Append('{');
                bool first = true;
                foreach (FieldInfo field in Fields(value.GetType()))
                {
                    if (!first) sb.Append(',');
                    first = false;
                    sb.Append(JsonSerializer.Serialize(field.Name)).Append(':');
                    Write(sb, field.GetValue(value));
                }
                sb.Append('}');
            }
        }

        /// <summary>
        /// Gives every null string, message and list of the message a blank value, so that it can be
        /// saved.
        /// </summary>
        public static void Normalize(object message)
        {
            foreach (FieldInfo field in Fields(message.GetType()))
            {
                object value = field.GetValue(message);
                Type type = field.FieldType;
                if (value == null)
                {
                    value = Blank(type);
                    if (value == null)
                    {
                        continue;
                    }
                    field.SetValue(message, value);
                }
                if (value is IMessage)
                {
                    Normalize(value);
                }
                else if (value is IList && !(value is Array && ((Array)value).Length == 0))
                {
                    foreach (object item in (IList)value)
                    {
                        if (item is IMessage)
                        {
                            Normalize(item);
                        }
                    }
                }
            }
        }

        private static object Blank(Type type)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (typeof(IMessage).IsAssignableFrom(type) || typeof(IList).IsAssignableFrom(type) || typeof(IDictionary).IsAssignableFrom(type))
            {
                return type.IsAbstract ? null : Activator.CreateInstance(type);
            }
            return null;
        }

        /// <summary>
        /// Sets the fields named in json. Nested messages take JSON objects, lists take arrays.
        /// </summary>
        public static void Apply(object message, JsonObject json)
        {
            Type type = message.GetType();
            foreach (KeyValuePair<string, JsonNode> property in json)
            {
                FieldInfo field = type.GetField(property.Key, BindingFlags.Instance | BindingFlags.Public)
                    ?? type.GetField(property.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
                if (field == null)
                {
                    throw new ArgumentException(type.Name + " has no field " + property.Key);
                }
                field.SetValue(message, FromJson(property.Value, field.FieldType, field.GetValue(message), type.Name + "." + field.Name));
            }
        }

        private static object FromJson(JsonNode node, Type type, object current, string where)
        {
            if (node == null)
            {
                return Blank(type);
            }
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                // a map takes an object: its keys as the names, its values as the fields' values
                JsonObject map = node as JsonObject;
                if (map == null)
                {
                    throw new ArgumentException(where + " takes an object");
                }
                Type[] kv = type.GetGenericArguments();
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
                foreach (KeyValuePair<string, JsonNode> entry in map)
                {
                    object key = kv[0].IsEnum ? Enum.Parse(kv[0], entry.Key) : System.Convert.ChangeType(entry.Key, kv[0], CultureInfo.InvariantCulture);
                    dictionary[key] = FromJson(entry.Value, kv[1], null, where + "." + entry.Key);
                }
                return dictionary;
            }
            if (typeof(IMessage).IsAssignableFrom(type) || (!type.IsPrimitive && !type.IsEnum && type != typeof(string) && !typeof(IList).IsAssignableFrom(type) && type.IsClass))
            {
                JsonObject obj = node as JsonObject;
                if (obj == null)
                {
                    throw new ArgumentException(where + " takes an object");
                }
                object target = current ?? Activator.CreateInstance(type);
                Apply(target, obj);
                return target;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                JsonArray array = node as JsonArray;
                if (array == null)
                {
                    throw new ArgumentException(where + " takes an array");
                }
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = type.IsArray ? Array.CreateInstance(element, array.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < array.Count; i++)
                {
                    object item = FromJson(array[i], element, null, where + "[" + i + "]");
                    if (type.IsArray) list[i] = item; else list.Add(item);
                }
                return list;
            }
            JsonElement value = node.GetValue<JsonElement>();
            try
            {
                if (type == typeof(string))
                {
                    return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
                }
                if (type == typeof(bool))
                {
                    return value.ValueKind == JsonValueKind.String ? bool.Parse(value.GetString()) : value.GetBoolean();
                }
                if (type == typeof(char))
                {
                    return value.GetString()[0];
                }
                string text = value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
                if (type.IsEnum)
                {
                    return Enum.Parse(type, text);
                }
                if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                {
                    return System.Convert.ChangeType(double.Parse(text, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
                }
                // Integers keep their bits: 4294967295 fits an int as -1, like the unsigned values
                // the serializer writes through the signed ones.
                decimal number = decimal.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
                return Narrow(number < 0 ? (long)number : unchecked((long)(ulong)number), type);
            }
            catch (Exception ex) when (!(ex is ArgumentException))
            {
                throw new ArgumentException(where + ": " + node.ToJsonString() + " is not a " + type.Name);
            }
        }

        private static object Narrow(long bits, Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte: return unchecked((sbyte)bits);
                case TypeCode.Byte: return unchecked((byte)bits);
                case TypeCode.Int16: return unchecked((short)bits);
                case TypeCode.UInt16: return unchecked((ushort)bits);
                case TypeCode.Int32: return unchecked((int)bits);
                case TypeCode.UInt32: return unchecked((uint)bits);
                case TypeCode.Int64: return bits;
                case TypeCode.UInt64: return unchecked((ulong)bits);
            }
            throw new ArgumentException("not a number type: " + type.Name);
        }

        /// <summary>
        /// Copies into target every public field that source has by the same name: the value itself
        /// when its type fits, a nested message or a list of them field by field, a number converted.
        /// Fields that cannot be carried over keep their value.
        /// </summary>
        public static void CopyByName(object source, object target)
        {
            Type sourceType = source.GetType();
            foreach (FieldInfo field in Fields(target.GetType()))
            {
                FieldInfo from = sourceType.GetField(field.Name, BindingFlags.Instance | BindingFlags.Public);
                if (from == null)
                {
                    continue;
                }
                object value = Carry(from.GetValue(source), field.FieldType);
                if (value != null)
                {
                    field.SetValue(target, value);
                }
            }
        }

        private static object Carry(object value, Type type)
        {
            if (value == null)
            {
                return null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (typeof(IMessage).IsAssignableFrom(type) && value is IMessage && !type.IsAbstract)
            {
                object target = Activator.CreateInstance(type);
                CopyByName(value, target);
                return target;
            }
            if (typeof(IList).IsAssignableFrom(type) && value is IList && !type.IsArray)
            {
                Type element = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    object carried = Carry(item, element);
                    if (carried == null)
                    {
                        return null;
                    }
                    list.Add(carried);
                }
                return list;
            }
            if (value is IConvertible && (type.IsPrimitive || type == typeof(string)))
            {
                try
                {
                    return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
    }
}
