using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class BonusRes : OWObject
    {
        public const string TYPE = "bonusRes";
    
        public BonusRes (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Null until assigned; the list is typed to BonusAward, unlike the untyped lists
        /// elsewhere.
        /// </summary>
        public List<BonusAward> Values { get; set; }
        public string View { get; set; }
        /// <summary>
        /// Cnt and Pick are plain ints and read 0 when never set.
        /// </summary>
        public int Cnt { get; set; }
        public int Pick { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Values=" + ListToString(Values));
            s.Append(", View=" + View);
            s.Append(", Cnt=" + Cnt);
            s.Append(", Pick=" + Pick);
        }
    }
}
