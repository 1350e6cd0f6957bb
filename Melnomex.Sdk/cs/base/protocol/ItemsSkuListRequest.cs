/*
 * Defines the "store.getItemsListReq" request, which has no fields. The same string ending in
 * "Res" belongs to ItemsSkuListResponse.
 */
using System.Text;

namespace Melnomex.Server.API {
public class ItemsSkuListRequest : OWBody {
    public const string TYPE = "store.getItemsListReq";
    public ItemsSkuListRequest() : base("store.getItemsListReq") { }
    public override void ParamString(StringBuilder s) {
    }
}
}
