/*
 * Body of type android:setRegistrationId carrying a single Rid string, which ParamString prints as
 * ", Rid=value".
 */
using System.Text;

namespace Melnomex.Server.API
{
    public class Android_SetRegistrationId : OWBody
    {
        public Android_SetRegistrationId() : base(TYPE)
        {
        }

        public const string TYPE = "android:setRegistrationId";

        public string Rid { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Rid=" + Rid);
        }
    }
}
