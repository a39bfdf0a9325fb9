// Stands in for the SimpleJSON library: JSON.Parse, JSONNode (a node read by key, by position, as
// string) and JSONClass (built with Add, written with ToString). Parsing is done by System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		internal List<KeyValuePair<string, JSONNode>> fields;  // an object
		internal List<JSONNode> items;                         // an array
		internal string value;                                // a leaf; null for JSON null
		internal bool quoted;                                 // a string leaf (else number, bool, null)

		// A missing key or position reads as null.
		public JSONNode this[string key]
		{
			get
			{
				if (fields != null)
					foreach (var f in fields)
						if (f.Key == key) return f.Value;
				return null;
			}
		}

		public JSONNode this[int index]
		{
			get { return items != null && index >= 0 && index < items.Count ? items[index] : null; }
		}

		public int Count
		{
			get { return fields != null ? fields.Count : items != null ? items.Count : 0; }
		}

		// A leaf gives its text; an object or array gives its JSON.
		public static implicit operator string(JSONNode node)
		{
			if (node == null) return null;
			return node.fields != null || node.items != null ? node.ToString() : node.value;
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		static readonly JsonSerializerOptions quote = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		void Write(StringBuilder sb)
		{
			if (fields != null)
			{
				sb.Append('{');
				for (int i = 0; i < fields.Count; i++)
				{
					if (i > 0) sb.Append(',');
					sb.Append(JsonSerializer.Serialize(fields[i].Key, quote)).Append(':');
					fields[i].Value.Write(sb);
				}
				sb.Append('}');
			}
			else if (items != null)
			{
				sb.Append('[');
				for (int i = 0; i < items.Count; i++)
				{
					if (i > 0) sb.Append(',');
					items[i].Write(sb);
				}
				sb.Append(']');
			}
			else if (value == null) sb.Append("null");
			else sb.Append(quoted ? JsonSerializer.Serialize(value, quote) : value);
		}

		internal static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				var obj = new JSONClass();
				foreach (var p in e.EnumerateObject()) obj.Set(p.Name, From(p.Value));
				return obj;
			case JsonValueKind.Array:
				var arr = new JSONNode { items = new List<JSONNode>() };
				foreach (var x in e.EnumerateArray()) arr.items.Add(From(x));
				return arr;
			case JsonValueKind.String:
				return new JSONNode { value = e.GetString(), quoted = true };
			case JsonValueKind.Null:
				return new JSONNode();
			default:
				return new JSONNode { value = e.GetRawText() };
			}
		}
	}

	public class JSONClass : JSONNode
	{
		public JSONClass()
		{
			fields = new List<KeyValuePair<string, JSONNode>>();
		}

		// Values are kept as text, so an int is written as a JSON string.
		public void Add(string key, string val)
		{
			Set(key, new JSONNode { value = val, quoted = val != null });
		}

		public void Add(string key, int val)
		{
			Add(key, val.ToString(CultureInfo.InvariantCulture));
		}

		internal void Set(string key, JSONNode node)
		{
			for (int i = 0; i < fields.Count; i++)
				if (fields[i].Key == key) { fields[i] = new KeyValuePair<string, JSONNode>(key, node); return; }
			fields.Add(new KeyValuePair<string, JSONNode>(key, node));
		}
	}

	public static class JSON
	{
		// Empty text gives null; text that is not JSON throws.
		public static JSONNode Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text)) return null;
			using (var doc = JsonDocument.Parse(text))
				return JSONNode.From(doc.RootElement);
		}
	}
}
