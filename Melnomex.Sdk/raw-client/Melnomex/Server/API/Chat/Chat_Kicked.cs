namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Kicked : RTPBody
    {
        public const string TYPE = "chat.kicked";
    
        public Chat_Kicked (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Only Reason; no Uid here, unlike Chat_Kick and Chat_UserKicked.
        /// </summary>
        public string Reason { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Reason=" + Reason);
        }
    }
}
