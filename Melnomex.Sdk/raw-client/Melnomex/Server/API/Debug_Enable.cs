namespace Melnomex.Server.API
{
    public partial class Debug_Enable : RTPBody
    {
        /// <summary>
        /// No fields; differs from Debug_Disable only in the type string.
        /// </summary>
        public const string TYPE = "debug.enable";
    
        public Debug_Enable (): base(TYPE)
        {
        }
    
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
