namespace Melnomex.Server.API.Chat
{
    public partial class Chat_UserLeft : RTPBody
    {
        public const string TYPE = "chat.userLeft";
    
        public Chat_UserLeft (): base(TYPE)
        {
        }
    
        public string Uid { get; set; }
        /// <summary>
        /// Nullable, so unset stays null; it then prints as "Hist=" alone.
        /// </summary>
        public bool? Hist { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Uid=" + Uid);
            s.Append(", Hist=" + Hist);
        }
    }
}
