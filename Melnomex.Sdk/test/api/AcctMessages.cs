/*
 * Message bodies for looking up an account by Facebook token, adding a Facebook association and
 * adding a guest user. Each class passes its TYPE string to the OWBody constructor. Each also
 * overrides ParamString to append its properties to a caller-supplied StringBuilder as ",
 * Name=value" pairs. A null string property leaves nothing after the equals sign, and bool values
 * appear as True or False.
 */
using System.Collections.Generic;
using System.Text;
using Melnomex.API;

namespace Melnomex.Server.API
{
    public class Acct_CheckForFBAccount : OWBody
    {
        public Acct_CheckForFBAccount() : base(TYPE)
        {
        }

        public const string TYPE = "Acct.CheckForFBAccount";

        public string Fbtoken { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Fbtoken=" + Fbtoken);
        }
    }

    public class Acct_CheckForFBAccountResponse : OWBody
    {
        public Acct_CheckForFBAccountResponse() : base(TYPE)
        {
        }

        public const string TYPE = "Acct.CheckForFBAccountResponse";

        public bool HasFBAssoc { get; set; }

        public bool EmailInUse { get; set; }

        public string Email { get; set; }

        public string Nickname { get; set; }

        public string Uid { get; set; }

        public string AssetUrl { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", HasFBAssoc=" + HasFBAssoc);
            s.Append(", EmailInUse=" + EmailInUse);
            s.Append(", Email=" + Email);
            s.Append(", Nickname=" + Nickname);
            s.Append(", Uid=" + Uid);
            s.Append(", AssetUrl=" + AssetUrl);
        }
    }

    public class AddFacebookAssociation : OWBody
    {
        public AddFacebookAssociation() : base(TYPE)
        {
        }

        /// <summary>
        /// Unlike the dotted Acct. names above, this TYPE and addGuestUser use a bare camel-case
        /// name.
        /// </summary>
        public const string TYPE = "addFacebookAssociation";

        public string Uid { get; set; }

        public string Fbtoken { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Uid=" + Uid);
            s.Append(", Fbtoken=" + Fbtoken);
        }
    }

    public class AddGuestUserRequest : OWBody
    {
        public AddGuestUserRequest() : base(TYPE)
        {
        }

        public const string TYPE = "addGuestUser";

        /// <summary>
        /// Guser is appended through Dictionary's inherited ToString, which yields the type name
        /// rather than the entries, so its contents do not appear in the text.
        /// </summary>
        public Dictionary<string, object> Guser { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Guser=" + Guser);
        }
    }
}
