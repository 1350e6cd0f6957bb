using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class ConsumeBundleInstancesResCodec : Melnomex.Server.Util.CodecSupport {

	public ConsumeBundleInstancesResCodec () : base ("bundlei.consumeRes", typeof(ConsumeBundleInstancesRes)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		ConsumeBundleInstancesRes objT = (ConsumeBundleInstancesRes)obj;
		// The identifier key is "id" here, while CollectionCodec uses "_id".
		objT.Id = json.getString (ID, true);
		objT.Name = json.getString (NAME, true);
		// Unlike Collection, Items is optional here. A missing or null key leaves Items unset
		// instead of throwing.
		if (json.has(ITEMS) && json.get (ITEMS, false) != null) {
			objT.Items = (List<object>)json.get (ITEMS, false);
		}
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		ConsumeBundleInstancesRes objT = (ConsumeBundleInstancesRes)obj;
		json.putString (ID, objT.Id);
		json.putString (NAME, objT.Name);
		if (objT.Items != null) {
			json.put (ITEMS, (object)objT.Items);
		}
	}

	public const string ID = "id";
	public const string NAME = "name";
	public const string ITEMS = "items";
}
}
