// Stands in for the MiniJSON library's encoder: jsonEncode writes Hashtables/dictionaries as
// objects, arrays/ArrayLists/lists as arrays, strings, numbers and bools (true/false) as JSON.
using System.Text.Encodings.Web;
using System.Text.Json;

public static class MiniJSON
{
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	public static string jsonEncode(object json)
	{
		return JsonSerializer.Serialize(json, options);
	}
}
