using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Melnomex.Server.Util
{
	/**
	 * A JSON object as the codecs see it: a map of keys to plain values.
	 * Nested objects are Dictionary<string,object>, arrays List<object>,
	 * whole numbers long, other numbers double; strings, booleans and null as is.
	 */
	public class JsonObject
	{
		private Dictionary<string,object> m_map;

		public JsonObject()
		{
			m_map = new Dictionary<string,object>();
		}

		// Wraps the given map; changes go to it.
		public JsonObject(Dictionary<string,object> map)
		{
			// The map is shared, not copied, and must not be null, since every other member
			// dereferences it.
			m_map = map;
		}

		// Parses JSON text holding an object.
		public JsonObject(string jsonText)
		{
			// FromElement copies every value out, so the map stays valid after the document is
			// disposed.
			using (JsonDocument doc = JsonDocument.Parse(jsonText)) {
				m_map = FromElement(doc.RootElement) as Dictionary<string,object>;
			}
			// A top-level array or scalar parses fine but is rejected here.
			if (m_map == null) {
				throw new Exception("JSON text is not an object: " + jsonText);
			}
		}

		public Dictionary<string,object> getValue()
		{
			return m_map;
		}

		public bool has(string key)
		{
			return m_map.ContainsKey(key);
		}

		public object get(string key, bool required = false)
		{
			object o;
			// A key holding JSON null returns null even when required; only a missing key throws.
			if (m_map.TryGetValue(key, out o)) {
				return o;
			}
			if (required) {
				throw new Exception("Missing required field in encoding: " + key);
			}
			return null;
		}

		public string getString(string key, bool required = false)
		{
			object o = get(key, required);
			if (o == null || o is string) {
				return (string)o;
			}
			// Numbers and booleans become text: 5 gives "5", 1.5 gives "1.5", true gives "True".
			return Convert.ToString(o, CultureInfo.InvariantCulture);
		}

		public int? getInt(string key, bool required = false)
		{
			object o = get(key, required);
			// A long outside int range throws OverflowException; a double rounds to even, so 2.5
			// gives 2.
			return o == null ? (int?)null : Convert.ToInt32(o, CultureInfo.InvariantCulture);
		}

		public long? getLong(string key, bool required = false)
		{
			object o = get(key, required);
			return o == null ? (long?)null : Convert.ToInt64(o, CultureInfo.InvariantCulture);
		}

		public bool? getBoolean(string key, bool required = false)
		{
			object o = get(key, required);
			return o == null ? (bool?)null : Convert.ToBoolean(o, CultureInfo.InvariantCulture);
		}

		// The nested object under key, sharing its map; null when absent.
		public JsonObject getChild(string key)
		{
			// Anything but an object under the key, such as an array or a string, also gives null.
			Dictionary<string,object> map = get(key, false) as Dictionary<string,object>;
			return map == null ? null : new JsonObject(map);
		}

		public void put(string key, object value)
		{
			// A JsonObject is stored as its bare map, shared, so the tree holds only plain values.
			JsonObject json = value as JsonObject;
			m_map[key] = json != null ? json.getValue() : value;
		}

		public void putString(string key, string value)
		{
			m_map[key] = value;
		}

		public void putInt(string key, int? value)
		{
			// Null is stored, not removed: the key stays present and writes as JSON null.
			m_map[key] = value;
		}

		public void putLong(string key, long? value)
		{
			m_map[key] = value;
		}

		public void putBoolean(string key, bool? value)
		{
			m_map[key] = value;
		}

		public void putJsonObject(string key, JsonObject value)
		{
			put(key, value);
		}

		public override string ToString()
		{
			MemoryStream stream = new MemoryStream();
			// Relaxed escaping writes non-ASCII characters and HTML characters such as < and & as
			// they are.
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping })) {
				Write(writer, m_map);
			}
			// ToArray comes after the using block so the disposed writer has flushed every byte.
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		private static object FromElement(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string,object> map = new Dictionary<string,object>();
				foreach (JsonProperty p in e.EnumerateObject()) {
					// On a duplicate name the last value wins.
					map[p.Name] = FromElement(p.Value);
				}
				return map;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in e.EnumerateArray()) {
					list.Add(FromElement(item));
				}
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				// Whole numbers that fit a long stay long; larger integers and fractions become
				// double.
				if (e.TryGetInt64(out l)) {
					return l;
				}
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		private static void Write(Utf8JsonWriter writer, object o)
		{
			// Order matters: string must come before IEnumerable, bool before IConvertible, and
			// dictionaries before IEnumerable, since each also matches the later test.
			if (o == null) {
				writer.WriteNullValue();
			} else if (o is string) {
				writer.WriteStringValue((string)o);
			} else if (o is bool) {
				writer.WriteBooleanValue((bool)o);
			} else if (o is JsonObject) {
				Write(writer, ((JsonObject)o).getValue());
			} else if (o is IDictionary) {
				writer.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)o) {
					writer.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
					Write(writer, entry.Value);
				}
				writer.WriteEndObject();
			} else if (o is IEnumerable) {
				writer.WriteStartArray();
				foreach (object item in (IEnumerable)o) {
					Write(writer, item);
				}
				writer.WriteEndArray();
			} else if (o is float || o is double || o is decimal) {
				writer.WriteNumberValue(Convert.ToDouble(o, CultureInfo.InvariantCulture));
			} else if (o is IConvertible && !(o is char) && !(o is DateTime)) {
				writer.WriteNumberValue(Convert.ToInt64(o, CultureInfo.InvariantCulture));
			} else {
				JsonSerializer.Serialize(writer, o, o.GetType());
			}
		}
	}
}
