namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Emote : RTPBody
    {
        public const string TYPE = "chat.emote";
    
        public Chat_Emote (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Same fields as Chat_Say; only the type string tells the two apart.
        /// </summary>
        public string Uid { get; set; }
        public string Msg { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Uid=" + Uid);
            s.Append(", Msg=" + Msg);
        }
    }
}
