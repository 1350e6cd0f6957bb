namespace Melnomex.Server.API.Chat
{
    public partial class Chat_GetRecent : RTPBody
    {
        public const string TYPE = "chat.getRecent";
    
        public Chat_GetRecent (): base(TYPE)
        {
        }
    
        /// <summary>
        /// A plain int, so an unset Max reads as 0; Chat_Join uses int? instead.
        /// </summary>
        public int Max { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Max=" + Max);
        }
    }
}
