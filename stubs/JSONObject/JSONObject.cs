// Stands in for the JSONObject library: a JSON value that parses text (via System.Text.Json),
// holds named fields (GetField/AddField/SetField/RemoveField, keys, [name]) and writes itself back
// with ToString. Strings are kept unescaped in str; a number keeps its text there too.
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
	enum Kind { NULL, STRING, NUMBER, BOOL, OBJECT, ARRAY }

	Kind kind = Kind.OBJECT;
	List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();
	public string str;

	public JSONObject()
	{
	}

	public JSONObject(string text)
	{
		if (string.IsNullOrWhiteSpace(text)) { kind = Kind.NULL; return; }
		// Malformed text throws a JsonException here, while the JSONObject library parses
		// leniently and does not throw.
		using (var doc = JsonDocument.Parse(text))
			Fill(this, doc.RootElement);
	}

	static void Fill(JSONObject o, JsonElement e)
	{
		switch (e.ValueKind)
		{
		case JsonValueKind.Object:
			o.kind = Kind.OBJECT;
			foreach (var p in e.EnumerateObject()) o.SetField(p.Name, From(p.Value));
			break;
		case JsonValueKind.Array:
			o.kind = Kind.ARRAY;
			foreach (var x in e.EnumerateArray()) o.list.Add(From(x));
			break;
		case JsonValueKind.String: o.kind = Kind.STRING; o.str = e.GetString(); break;
		case JsonValueKind.Number: o.kind = Kind.NUMBER; o.str = e.GetRawText(); break;
		case JsonValueKind.True:
		case JsonValueKind.False: o.kind = Kind.BOOL; o.str = e.GetRawText(); break;
		default: o.kind = Kind.NULL; break;
		}
	}

	static JSONObject From(JsonElement e)
	{
		var o = new JSONObject();
		Fill(o, e);
		return o;
	}

	public static JSONObject StringObject(string val)
	{
		return new JSONObject { kind = Kind.STRING, str = val };
	}

	public static implicit operator bool(JSONObject o)
	{
		return (object)o != null;
	}

	public JSONObject this[string name]
	{
		get { return GetField(name); }
	}

	// A missing field gives null.
	public JSONObject GetField(string name)
	{
		int i = keys.IndexOf(name);
		return i < 0 ? null : list[i];
	}

	public void AddField(string name, JSONObject obj)
	{
		if (kind == Kind.NULL) kind = Kind.OBJECT;
		keys.Add(name);
		list.Add(obj);
	}

	public void AddField(string name, string val)
	{
		AddField(name, StringObject(val));
	}

	public void SetField(string name, JSONObject obj)
	{
		int i = keys.IndexOf(name);
		if (i < 0) AddField(name, obj);
		else list[i] = obj;
	}

	public void SetField(string name, int val)
	{
		SetField(name, new JSONObject { kind = Kind.NUMBER, str = val.ToString(System.Globalization.CultureInfo.InvariantCulture) });
	}

	public void RemoveField(string name)
	{
		int i = keys.IndexOf(name);
		if (i < 0) return;
		keys.RemoveAt(i);
		list.RemoveAt(i);
	}

	static readonly JsonSerializerOptions quote = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	public override string ToString()
	{
		var sb = new StringBuilder();
		Write(sb);
		return sb.ToString();
	}

	void Write(StringBuilder sb)
	{
		switch (kind)
		{
		case Kind.OBJECT:
		case Kind.ARRAY:
			bool obj = kind == Kind.OBJECT;
			sb.Append(obj ? '{' : '[');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0) sb.Append(',');
				if (obj) sb.Append(JsonSerializer.Serialize(keys[i], quote)).Append(':');
				if (list[i] == null) sb.Append("null");
				else list[i].Write(sb);
			}
			sb.Append(obj ? '}' : ']');
			break;
		case Kind.STRING: sb.Append(str == null ? "null" : JsonSerializer.Serialize(str, quote)); break;
		case Kind.NUMBER:
		case Kind.BOOL: sb.Append(str); break;
		default: sb.Append("null"); break;
		}
	}
}
