namespace Melnomex.Server.API
{
    public partial class CheckNicknameRequest : OWBody
    {
        /// <summary>
        /// No dotted prefix, unlike most type strings here.
        /// </summary>
        public const string TYPE = "checkNickname";
    
        public CheckNicknameRequest (): base(TYPE)
        {
        }
    
        public string Nickname { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Nickname=" + Nickname);
        }
    }
}
