namespace Melnomex.Server.API.Chat
{
    public partial class Chat_GetRoom : RTPBody
    {
        /// <summary>
        /// The trailing "?" separates this from "chat.room", used by Chat_GetRoomResults.
        /// </summary>
        public const string TYPE = "chat.room?";
    
        public Chat_GetRoom (): base(TYPE)
        {
        }
    
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
