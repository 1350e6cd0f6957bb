using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class ServerInfoCodec : CodecSupport
	{
		public const string SERVER = "server";
		public const string VERSION = "version";
		public const string TYPE = "type";
		public const string NAME = "name";
		public const string URLPREFIX = "urlprefix";
		
		/// <summary>
		/// The codec name "serverInfoRes" differs from the type name. The JSON keys are the
		/// lowercase constants, including "urlprefix" as one word.
		/// </summary>
		public ServerInfoCodec() : base("serverInfoRes", typeof(ServerInfo))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            ServerInfo targetObject = (ServerInfo) obj;
            
            // All five strings are read with true and written without null checks, so encode never
            // leaves out a key.
            targetObject.Server = json.getString(SERVER, true);
            targetObject.Version = json.getString(VERSION, true);
            targetObject.Type = json.getString(TYPE, true);
            targetObject.Name = json.getString(NAME, true);
            targetObject.Urlprefix = json.getString(URLPREFIX, true);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			ServerInfo targetObject = (ServerInfo) obj;

            json.putString(SERVER, targetObject.Server);
            json.putString(VERSION, targetObject.Version);
            json.putString(TYPE, targetObject.Type);
            json.putString(NAME, targetObject.Name);
            json.putString(URLPREFIX, targetObject.Urlprefix);
		}
	}
}
