namespace Melnomex.Server.API
{
    public partial class CalculateCollectionsStateRequest : RTPBody
    {
        public const string TYPE = "collection.calculateState";
    
        public CalculateCollectionsStateRequest (): base(TYPE)
        {
        }
    
        public string Gid { get; set; }
    
        /// <summary>
        /// Calls base.ParamString first, so the inherited fields come before Gid in the text.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Gid=" + Gid);
        }
    }
}
