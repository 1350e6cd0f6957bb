namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Joined : RTPBody
    {
        public const string TYPE = "chat.joined";
    
        public Chat_Joined (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Same Chat_Room payload as Chat_GetRoomResults, under a different type string.
        /// </summary>
        public Chat_Room Room { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Room=" + Room);
        }
    }
}
