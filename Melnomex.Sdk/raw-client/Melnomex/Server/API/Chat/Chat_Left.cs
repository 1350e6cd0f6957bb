namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Left : RTPBody
    {
        /// <summary>
        /// Differs from Chat_Leave only in the type string; neither has fields.
        /// </summary>
        public const string TYPE = "chat.left";
    
        public Chat_Left (): base(TYPE)
        {
        }
    
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
