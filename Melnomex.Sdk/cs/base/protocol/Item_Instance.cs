/*
 * Defines the "item.instance" object: four strings, Uid, Item, Itype and Gid, which ParamString
 * writes in that order without calling base.
 */
using System.Text;
using System.Linq;

namespace Melnomex.Server.API {
public class Item_Instance : OWObject {
    public const string TYPE = "item.instance";
    public Item_Instance() : base("item.instance") { }
    public string Uid { get; set; }
    public string Item { get; set; }
    public string Itype { get; set; }
    public string Gid { get; set; }
    public override void ParamString(StringBuilder s) {
        s.Append(", Uid=" + Uid);
        s.Append(", Item=" + Item);
        s.Append(", Itype=" + Itype);
        s.Append(", Gid=" + Gid);
    }
}
}
