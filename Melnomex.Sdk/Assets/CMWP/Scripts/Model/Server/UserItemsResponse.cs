using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
public class UserItemsResponse : RTPBody {

/// <summary>
/// TYPE and the base-constructor argument are the same literal, casing included; change them
/// together.
/// </summary>
public const string TYPE = "collection.useRItems";

public UserItemsResponse() : base("collection.useRItems") {}

public string Gid {set; get;}
public Dictionary<string, int> Items {set; get;}










public override void ParamString(StringBuilder s) {
	base.ParamString(s);
	s.Append(", Gid=" + Gid);
	// Items goes through DictionaryToString, so its entries are printed.
	s.Append(", Items=" + DictionaryToString(Items));
}
}
}
