namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Say : RTPBody
    {
        public const string TYPE = "chat.say";
    
        public Chat_Say (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Same fields as Chat_Emote; only the type string distinguishes them.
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
