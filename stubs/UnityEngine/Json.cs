// Stand-in for the Unity engine: JsonUtility, which reads and writes fields (public or
// [SerializeField]), never properties, as Unity's does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            var sb = new StringBuilder();
            Write(sb, obj);
            return sb.ToString();
        }

        public static T FromJson<T>(string json)
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            FromJsonOverwrite(json, o);
            return o;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            // Malformed JSON throws System.Text.Json's JsonException here, unlike Unity's
            // JsonUtility, which throws an ArgumentException.
            using var doc = JsonDocument.Parse(json);
            Read(doc.RootElement, objectToOverwrite);
        }

        static void Write(StringBuilder sb, object v)
        {
            switch (v)
            {
                case null: sb.Append("null"); break;
                case string s: sb.Append(JsonSerializer.Serialize(s)); break;
                case bool b: sb.Append(b ? "true" : "false"); break;
                case float f: sb.Append(f.ToString("R", CultureInfo.InvariantCulture)); break;
                case double d: sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); break;
                case Enum e: sb.Append(Convert.ToInt64(e)); break;
                case int or long or short or byte: sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture)); break;
                case IList list:
                    sb.Append('[');
                    for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); Write(sb, list[i]); }
                    sb.Append(']');
                    break;
                default:
                    sb.Append('{');
                    bool first = true;
                    foreach (var f in Serializer.Fields(v.GetType()))
                    {
                        if (!first) sb.Append(',');
                        first = false;
                        sb.Append('"').Append(f.Name).Append("\":");
                        Write(sb, f.GetValue(v));
                    }
                    sb.Append('}');
                    break;
            }
        }

        static void Read(JsonElement e, object target)
        {
            foreach (var f in Serializer.Fields(target.GetType()))
                if (e.TryGetProperty(f.Name, out var p)) f.SetValue(target, Value(p, f.FieldType, f.GetValue(target)));
        }

        static object Value(JsonElement e, Type t, object current)
        {
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.Null ? null : e.GetString();
            if (t == typeof(int)) return e.GetInt32();
            if (t == typeof(long)) return e.GetInt64();
            if (t == typeof(float)) return e.GetSingle();
            if (t == typeof(double)) return e.GetDouble();
            if (t == typeof(bool)) return e.GetBoolean();
            if (t.IsEnum) return Enum.ToObject(t, e.GetInt64());
            if (t.IsArray)
            {
                var items = e.EnumerateArray().Select(x => Value(x, t.GetElementType(), null)).ToArray();
                var a = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) a.SetValue(items[i], i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var x in e.EnumerateArray()) list.Add(Value(x, t.GetGenericArguments()[0], null));
                return list;
            }
            var o = current ?? Activator.CreateInstance(t, true);
            Read(e, o);
            return o;
        }
    }
}
