namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Ban : RTPBody
    {
        /// <summary>
        /// Distinct from "chat.banned" and "chat.userBanned", which are separate types with their
        /// own classes.
        /// </summary>
        public const string TYPE = "chat.ban";
    
        public Chat_Ban (): base(TYPE)
        {
        }
    
        public string Uid { get; set; }
        public string Reason { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Uid=" + Uid);
            s.Append(", Reason=" + Reason);
        }
    }
}
