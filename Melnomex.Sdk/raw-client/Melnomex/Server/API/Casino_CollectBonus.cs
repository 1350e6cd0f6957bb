namespace Melnomex.Server.API
{
    public partial class Casino_CollectBonus : OWBody
    {
        public const string TYPE = "casino.collectBonus";
    
        public Casino_CollectBonus (): base(TYPE)
        {
        }
    
    
        /// <summary>
        /// No fields, and base.ParamString is not called, so nothing is appended.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
        }
    }
}
