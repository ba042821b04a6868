// stand-in for SimpleJSON (no registry serves it): flat JSON objects of string values,
// handed on to System.Text.Json
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            var node = new JSONClass();
            foreach (var item in JsonDocument.Parse(aJSON).RootElement.EnumerateObject())
                node.Add(item.Name, item.Value.ValueKind == JsonValueKind.String ? item.Value.GetString() : item.Value.GetRawText());
            return node;
        }
    }

    public class JSONNode
    {
        //"" when the key is missing
        public string Value = string.Empty;

        public virtual JSONNode this[string aKey]
        {
            get { return new JSONNode(); }
        }

        public JSONClass AsObject
        {
            get { return this as JSONClass; }
        }
    }

    public class JSONClass : JSONNode
    {
        Dictionary<string, string> items = new Dictionary<string, string>();

        public void Add(string aKey, string aItem)
        {
            items[aKey] = aItem;
        }

        public override JSONNode this[string aKey]
        {
            get { return items.ContainsKey(aKey) ? new JSONNode { Value = items[aKey] } : new JSONNode(); }
        }

        public override string ToString()
        {
            return JsonSerializer.Serialize(items);
        }
    }
}
