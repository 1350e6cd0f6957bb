using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class Collection : OWObject
    {
        /// <summary>
        /// Uses an underscore prefix, "_t_", not a dotted one like most type strings.
        /// </summary>
        public const string TYPE = "_t_collection";
    
        public Collection (): base(TYPE)
        {
        }
    
        public string Id { get; set; }
        public string Gid { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Untyped list, null until set.
        /// </summary>
        public List<Object> Items { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Id=" + Id);
            s.Append(", Gid=" + Gid);
            s.Append(", Name=" + Name);
            s.Append(", Items=" + ListToString(Items));
        }
    }
}
