namespace Melnomex.Server.API.Chat
{
    public partial class Chat_ListRooms : RTPBody
    {
        public const string TYPE = "chatm.listRooms";
    
        public Chat_ListRooms (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Gid is the only field; a null Gid prints as "Gid=" with nothing after.
        /// </summary>
        public string Gid { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Gid=" + Gid);
        }
    }
}
