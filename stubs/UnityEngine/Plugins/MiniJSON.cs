// Stand-in for the MiniJSON plug-in: Json.Serialize writes a value (maps, lists, strings,
// numbers, booleans, null) as JSON text by handing it on to System.Text.Json.
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj);
		}
	}
}
