/*
 * Asset metadata message bodies: a request carrying a list of asset ids, a response mapping keys
 * to Asset_Metadata entries, a single-id body, and the metadata entry itself. Each passes its TYPE
 * to OWBody and appends its own fields in ParamString.
 */
using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
    public class Asset_GetMetadataReq : OWBody
    {
        public Asset_GetMetadataReq () : base (TYPE)
        {
        }

        public const string TYPE = "asset.getMetadata";

        public List<object> Aids { get; set; }

        public override void ParamString(StringBuilder s)
        {
            // The list and the dictionary are formatted through OWObject.ListToString and
            // OWObject.DictionaryToString rather than plain concatenation, unlike the dictionary
            // properties in the analytics bodies.
            s.Append(", Aids=" + OWObject.ListToString(Aids));
        }
    }

    public class Asset_GetMetadataRes : OWBody
    {
        public Asset_GetMetadataRes() : base (TYPE)
        {
        }

        public const string TYPE = "asset.metadata";

        public Dictionary<string, Asset_Metadata> Md { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Md=" + OWObject.DictionaryToString(Md));
        }
    }

    public class Asset_Id : OWBody
    {
        public Asset_Id() : base(TYPE)
        {
        }

        public const string TYPE = "asset.id";

        public string Aid { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Aid=" + Aid);
        }
    }

    /// <summary>
    /// Asset_Metadata is itself an OWBody with TYPE asset.metadataDto, so each entry in Md carries
    /// its own type string.
    /// </summary>
    public class Asset_Metadata : OWBody
    {
        public Asset_Metadata () : base (TYPE)
        {
		}

		public const string TYPE = "asset.metadataDto";

        public string Aid { get; set; }

        public string Type { get; set; }

        public string Name { get; set; }

        public int Siez { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Aid=" + Aid);
            s.Append(", Type=" + Type);
            s.Append(", Name=" + Name);
            s.Append(", Siez=" + Siez);
        }
    }
}
