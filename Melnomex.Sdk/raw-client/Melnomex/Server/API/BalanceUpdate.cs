namespace Melnomex.Server.API
{
    public partial class BalanceUpdate : OWObject
    {
        /// <summary>
        /// Handed to the base constructor; every instance carries this same type string.
        /// </summary>
        public const string TYPE = "balanceUpdate";
    
        public BalanceUpdate (): base(TYPE)
        {
        }
    
        public long Amt { get; set; }
        public string Currency { get; set; }
        public long NewBalance { get; set; }
    
        /// <summary>
        /// Each field is appended as ", Name=value"; a null Currency yields "Currency=" with
        /// nothing after it.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Amt=" + Amt);
            s.Append(", Currency=" + Currency);
            s.Append(", NewBalance=" + NewBalance);
        }
    }
}
