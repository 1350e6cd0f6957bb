namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Leave : RTPBody
    {
        public const string TYPE = "chat.leave";
    
        public Chat_Leave (): base(TYPE)
        {
        }
    
    
        /// <summary>
        /// No own fields; only base text is written.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
