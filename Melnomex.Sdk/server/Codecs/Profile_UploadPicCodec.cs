using System;

using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Server;

namespace Melnomex.Server.Codecs {
	public class Profile_UploadPicCodec : CodecSupport {
	
		public const string TYPE = "type";
		public const string SIZE = "size";
		public const string FILENAME = "filename";

		public Profile_UploadPicCodec() : base("profile.uploadPic", typeof(Profile_UploadPic)) {
		}

		public override void decode(JsonObject json, System.Object obj) {
			factory.decode(json, typeof(RTPBody), obj);
			Profile_UploadPic uploadPic = (Profile_UploadPic) obj;
			uploadPic.Type = json.getString(TYPE, true);
			// Size comes through getInt(...).Value, so a null result throws
			// InvalidOperationException. The int is stored as sent.
			uploadPic.Size = json.getInt(SIZE, true).Value;
			uploadPic.Filename = json.getString(FILENAME, true);
			uploadPic.Json = json;
		}

		public override void encode(System.Object obj, JsonObject json) {
			factory.encode(obj, typeof(RTPBody), json);
			Profile_UploadPic uploadPic = (Profile_UploadPic) obj;
			// All three fields are written unconditionally, mirroring the required reads above.
			json.putString(TYPE, uploadPic.Type);
			json.putInt(SIZE, uploadPic.Size);
			json.putString(FILENAME, uploadPic.Filename);
		}
	}
}
