namespace Melnomex.Server.Util
{
	// Alias targets of the generated codecs (using JsonArray / Util / Loader = ...); they name no member.
	public class JsonArray
	{
	}

	public class Util
	{
	}

	public class DecodeLoaderSupport
	{
	}
}
