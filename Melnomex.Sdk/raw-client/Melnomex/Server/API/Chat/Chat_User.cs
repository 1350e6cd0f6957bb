namespace Melnomex.Server.API.Chat
{
    public partial class Chat_User : OWObject
    {
        /// <summary>
        /// Chat_Room.Users maps string keys to this type.
        /// </summary>
        public const string TYPE = "chat.user";
    
        public Chat_User (): base(TYPE)
        {
        }
    
        public string Nickname { get; set; }
        public string Pic { get; set; }
    
        /// <summary>
        /// Null fields print as empty text.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Nickname=" + Nickname);
            s.Append(", Pic=" + Pic);
        }
    }
}
