namespace Melnomex.Server.API.Chat
{
    public partial class Chat_RoomCreated : RTPBody
    {
        public const string TYPE = "chatm.roomCreated";
    
        public Chat_RoomCreated (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Cid is the only field reported; base fields are written before it.
        /// </summary>
        public string Cid { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Cid=" + Cid);
        }
    }
}
