namespace Melnomex.Server.API
{
    public partial class Close : RTPBody
    {
        /// <summary>
        /// CloseResponse uses "rtp.closed"; neither has fields.
        /// </summary>
        public const string TYPE = "rtp.close";
    
        public Close (): base(TYPE)
        {
        }
    
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
