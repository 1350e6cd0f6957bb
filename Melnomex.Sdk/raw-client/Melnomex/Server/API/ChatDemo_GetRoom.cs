namespace Melnomex.Server.API
{
    public partial class ChatDemo_GetRoom : RTPBody
    {
        public const string TYPE = "chatdemo.getRoom";
    
        public ChatDemo_GetRoom (): base(TYPE)
        {
        }
    
        /// <summary>
        /// The field is Rid, while ChatDemo_Room carries Cid.
        /// </summary>
        public string Rid { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Rid=" + Rid);
        }
    }
}
