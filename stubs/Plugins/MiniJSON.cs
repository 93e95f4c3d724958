// Stand-in for MiniJSON (MiniJSON.Json): parses with LitJson and hands back MiniJSON's shapes: objects as
// Dictionary<string, object>, arrays as List<object>, integers as long, reals as double, strings, bools
// and null. Text that is not JSON gives null, as MiniJSON does.
using System;
using System.Collections.Generic;
using LitJson;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                return Convert(JsonMapper.ToObject(json));
            }
            catch (Exception)
            {
                return null;
            }
        }

        static object Convert(JsonData data)
        {
            if (data == null) return null;
            switch (data.GetJsonType())
            {
                case JsonType.Object:
                    var dict = new Dictionary<string, object>();
                    foreach (string key in data.Keys) dict[key] = Convert(data[key]);
                    return dict;
                case JsonType.Array:
                    var list = new List<object>(data.Count);
                    for (int i = 0; i < data.Count; i++) list.Add(Convert(data[i]));
                    return list;
                case JsonType.String: return (string)data;
                case JsonType.Int: return (long)(int)data;
                case JsonType.Long: return (long)data;
                case JsonType.Double: return (double)data;
                case JsonType.Boolean: return (bool)data;
                default: return null;
            }
        }
    }
}
