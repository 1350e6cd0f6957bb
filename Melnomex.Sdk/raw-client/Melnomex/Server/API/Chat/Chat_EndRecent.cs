namespace Melnomex.Server.API.Chat
{
    public partial class Chat_EndRecent : RTPBody
    {
        public const string TYPE = "chat.endRecent";
    
        public Chat_EndRecent (): base(TYPE)
        {
        }
    
    
        /// <summary>
        /// No own fields; only the base's text is written.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
