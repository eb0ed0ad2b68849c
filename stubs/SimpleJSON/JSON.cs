// Stands in for the SimpleJSON library, which no registry serves; System.Text.Json does the parsing.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonNode node;
        internal JSONNode(JsonNode node) { this.node = node; }

        public JSONNode this[string key] { get { return new JSONNode(node?[key]); } }
        public JSONNode this[int index] { get { return new JSONNode(node?[index]); } }
        public int Count { get { return node is JsonArray a ? a.Count : node is JsonObject o ? o.Count : 0; } }

        public static implicit operator string(JSONNode n) { return n.node is JsonValue v ? v.ToString() : n.node?.ToJsonString(); }
    }

    public static class JSON
    {
        public static JSONNode Parse(string json) { return new JSONNode(JsonNode.Parse(json)); }
    }
}
