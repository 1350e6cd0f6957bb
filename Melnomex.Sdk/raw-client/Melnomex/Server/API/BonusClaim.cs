namespace Melnomex.Server.API
{
    public partial class BonusClaim : OWBody
    {
        /// <summary>
        /// Handed to the base constructor; BonusClaimed uses "bonus.claimed", one suffix apart.
        /// </summary>
        public const string TYPE = "bonus.claim";
    
        public BonusClaim (): base(TYPE)
        {
        }
    
        public string Bid { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Bid=" + Bid);
        }
    }
}
