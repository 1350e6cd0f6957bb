using System;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	/// <summary>
	/// This codec is like Profile_UploadPicCodec, but carries a "bits" string in place of
	/// "filename".
	/// </summary>
	public class Profile_UploadPicV2Codec : CodecSupport {
	
		public const string TYPE = "type";
		public const string SIZE = "size";
		public const string BITS = "bits";

		public Profile_UploadPicV2Codec() : base("profile.uploadPicV2", typeof(Profile_UploadPicV2)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			factory.decode(json, typeof(RTPBody), obj);
			Profile_UploadPicV2 uploadPicV2 = (Profile_UploadPicV2) obj;
			uploadPicV2.Type = json.getString(TYPE, true);
			// Size and Bits are copied as sent, and this codec does not compare them.
			uploadPicV2.Size = json.getInt(SIZE, true).Value;
			uploadPicV2.Bits = json.getString(BITS, true);
			uploadPicV2.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			Profile_UploadPicV2 uploadPicV2 = (Profile_UploadPicV2) obj;
			json.putString(TYPE, uploadPicV2.Type);
			json.putInt(SIZE, uploadPicV2.Size);
			json.putString(BITS, uploadPicV2.Bits);
		}
	}
}
