namespace Melnomex.Server.API
{
    public partial class Debug_Disable : RTPBody
    {
        /// <summary>
        /// No fields; differs from Debug_Enable only in the type string.
        /// </summary>
        public const string TYPE = "debug.disable";
    
        public Debug_Disable (): base(TYPE)
        {
        }
    
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
