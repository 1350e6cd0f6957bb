// Stand-in for the MiniJSON plug-in: Json.Serialize writes a value (maps, lists, strings,
// numbers, booleans, null) as JSON text by handing it on to System.Text.Json.
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		// Plain escaping (quotes, backslash, control characters): the text keeps "+", "&", "<" as they are,
		// so VelnoTra's log redaction still finds the tokens in it.
		private static readonly JsonSerializerOptions sOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj, sOptions);
		}
	}
}
