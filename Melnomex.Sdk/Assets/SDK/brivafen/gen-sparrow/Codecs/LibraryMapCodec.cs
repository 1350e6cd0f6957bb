using System;

using JsonObject = Melnomex.Server.Util.JsonObject;
using JsonArray = Melnomex.Server.Util.JsonArray;
using Util = Melnomex.Server.Util.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for LibraryMap, which has no fields of its own; decode only keeps the source JSON.
	/// </summary>
	public class LibraryMapCodec : Melnomex.Server.Util.CodecSupport
	{

		public LibraryMapCodec () : base("library.map", typeof(Melnomex.Server.API.LibraryMap)) 
		{
		}

		public override void decode(JsonObject json, System.Object obj)
		{
			Melnomex.Server.API.LibraryMap target = (Melnomex.Server.API.LibraryMap) obj;
			target.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json)
		{
			// Writes nothing; the cast only fails for an object of another type.
			Melnomex.Server.API.LibraryMap target = (Melnomex.Server.API.LibraryMap) obj;
		}

	}
}
