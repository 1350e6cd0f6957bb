/*
 * Defines the "store.getItemsListRes" body, whose List property holds SKUEntry items printed
 * through ListToString; a null list is passed on as is.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class ItemsSkuListResponse : OWBody {
    public const string TYPE = "store.getItemsListRes";
    public ItemsSkuListResponse() : base("store.getItemsListRes") { }
    public List<SKUEntry> List { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", List=" + ListToString(List));
    }
}
}
