namespace Melnomex.Server.API.Chat
{
    public partial class Chat_UserKicked : RTPBody
    {
        public const string TYPE = "chat.userKicked";
    
        public Chat_UserKicked (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Same fields as Chat_Kick, under a separate type string.
        /// </summary>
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
