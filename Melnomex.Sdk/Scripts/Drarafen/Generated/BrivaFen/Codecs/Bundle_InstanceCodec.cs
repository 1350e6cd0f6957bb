using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "bundle.instance". Both fields are read with the false flag and written only when
	/// non-null, so either may be missing on the wire.
	/// </summary>
	public class Bundle_InstanceCodec : CodecSupport
	{
		public const string UID = "uid";
		public const string BUNDLE = "bundle";

		public Bundle_InstanceCodec() : base ( "bundle.instance", typeof ( Bundle_Instance ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			Bundle_Instance output = (Bundle_Instance) obj;
			output.Uid = (string)json.getString(UID, false);
			output.Bundle = (string)json.getString(BUNDLE, false);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			Bundle_Instance input = (Bundle_Instance) obj;
			if (input.Uid!= null) {
				json.putString(UID, input.Uid);
			}
						if (input.Bundle!= null) {
				json.putString(BUNDLE, input.Bundle);
			}
					}
	}
}
