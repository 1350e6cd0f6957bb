namespace Melnomex.Server.API
{
    public partial class Bots_AllocateReq : OWBody
    {
        public const string TYPE = "bots.allocate";
    
        public Bots_AllocateReq (): base(TYPE)
        {
        }
    
        /// <summary>
        /// A plain int, so it reads 0 when never set.
        /// </summary>
        public int Count { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Count=" + Count);
        }
    }
}
