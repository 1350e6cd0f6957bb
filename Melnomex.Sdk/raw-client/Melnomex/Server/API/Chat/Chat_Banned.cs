namespace Melnomex.Server.API.Chat
{
    public partial class Chat_Banned : RTPBody
    {
        public const string TYPE = "chat.banned";
    
        public Chat_Banned (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Only a Reason; unlike Chat_UserBanned, no Uid is carried.
        /// </summary>
        public string Reason { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Reason=" + Reason);
        }
    }
}
