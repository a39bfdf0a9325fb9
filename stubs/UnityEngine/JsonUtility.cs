// Stands in for UnityEngine.JsonUtility: public (and [SerializeField]) fields of an object as JSON.
// Like Unity, it writes "{}" for what is not a plain object (an array, a number, a string).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static string ToJson(object obj)
		{
			if (obj == null) return "";
			if (obj.GetType().IsPrimitive || obj is IEnumerable) return "{}";
			return JsonSerializer.Serialize(Fields(obj));
		}
		static object Fields(object obj)
		{
			if (obj == null || obj.GetType().IsPrimitive || obj is string || obj.GetType().IsEnum) return obj;
			if (obj is IEnumerable list) { var l = new List<object>(); foreach (object e in list) l.Add(Fields(e)); return l; }
			var d = new Dictionary<string, object>();
			foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsDefined(typeof(System.NonSerializedAttribute), false)) d[f.Name] = Fields(f.GetValue(obj));
			return d;
		}
	}
}
