using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
public class CollectionCodec : Melnomex.Server.Util.CodecSupport {

	public CollectionCodec () : base ("_t_collection", typeof(Collection)) {}

	public override void decode (Melnomex.Server.Util.JsonObject json, object obj) {
		Collection objT = (Collection)obj;
		// The identifier key here is "_id", while ConsumeBundleInstancesRes uses "id".
		objT.Id = json.getString (ID, true);
		objT.Gid = json.getString (GID, true);
		objT.Name = json.getString (NAME, true);
		// Items must be present and non-null, or decode throws. The list is kept as stored, and
		// its elements are not decoded.
		if (json.has(ITEMS) && json.get (ITEMS, false) != null) {
			objT.Items = (List<object>)json.get (ITEMS, false);
		} else {
			throw new Exception("Missing required value in encoding: Collection.Items");
		}
		objT.Json = json;
	}

	public override void encode (object obj, Melnomex.Server.Util.JsonObject json) {
		Collection objT = (Collection)obj;
		json.putString (ID, objT.Id);
		json.putString (GID, objT.Gid);
		json.putString (NAME, objT.Name);
		json.put (ITEMS, (object)objT.Items);
	}

	public const string ID = "_id";
	public const string GID = "gid";
	public const string NAME = "name";
	public const string ITEMS = "items";
}
}
