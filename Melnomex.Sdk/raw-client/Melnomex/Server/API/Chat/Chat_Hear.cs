namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Hear : RTPBody
    {
        public const string TYPE = "chat.hear";
    
        public Chat_Hear (): base(TYPE)
        {
        }
    
        public string Msg { get; set; }
        public string Uid { get; set; }
        /// <summary>
        /// Nullable, so null means unset; a null prints as nothing after "Private=". Hist behaves
        /// the same.
        /// </summary>
        public bool? Private { get; set; }
        public bool? Hist { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Msg=" + Msg);
            s.Append(", Uid=" + Uid);
            s.Append(", Private=" + Private);
            s.Append(", Hist=" + Hist);
        }
    }
}
