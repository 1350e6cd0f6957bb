namespace Melnomex.Server.API.Chat
{
    public partial class Chat_GetRoomResults : RTPBody
    {
        public const string TYPE = "chat.room";
    
        public Chat_GetRoomResults (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Null until filled; the room object's own type string is "chat.roomDetail".
        /// </summary>
        public Chat_Room Room { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Room=" + Room);
        }
    }
}
