/*
 * Admin login credentials as an OWObject typed _t_adminAuthInfo.
 */
using System.Text;

namespace Melnomex.Server.API
{
    public class AdminAuthInfo : OWObject
    {
        public AdminAuthInfo() : base(TYPE)
        {
        }

        public const string TYPE = "_t_adminAuthInfo";

        public string Username { get; set; }

        public string Password { get; set; }

        public string Token { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Username=" + Username);
            // Password and Token print as *** when set and as empty when null, so the text shows
            // only whether each is present.
            s.Append(", Password=" + (Password == null ? "" : "***"));
            s.Append(", Token=" + (Token == null ? "" : "***"));
        }
    }
}
