namespace Melnomex.Server.API
{
    public partial class BonusAward : OWObject
    {
        /// <summary>
        /// Handed to the base constructor as the type string for every instance.
        /// </summary>
        public const string TYPE = "bonusAward";
    
        public BonusAward (): base(TYPE)
        {
        }
    
        public int V { get; set; }
        public string T { get; set; }
        public string G { get; set; }
    
        /// <summary>
        /// A null T or G prints as empty text; an unset V prints 0.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", V=" + V);
            s.Append(", T=" + T);
            s.Append(", G=" + G);
        }
    }
}
