namespace Melnomex.Server.API
{
    public partial class ChatDemo_Room : RTPBody
    {
        /// <summary>
        /// Under "chatdemo.", apart from the "chat." and "chatm." type strings.
        /// </summary>
        public const string TYPE = "chatdemo.room";
    
        public ChatDemo_Room (): base(TYPE)
        {
        }
    
        public string Cid { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Cid=" + Cid);
        }
    }
}
