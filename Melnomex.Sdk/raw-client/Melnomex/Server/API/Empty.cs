namespace Melnomex.Server.API
{
    public partial class Empty : OWBody
    {
        /// <summary>
        /// Type string "void"; no fields, and nothing is appended to the text.
        /// </summary>
        public const string TYPE = "void";
    
        public Empty (): base(TYPE)
        {
        }
    
    
        public override void ParamString (System.Text.StringBuilder s)
        {
        }
    }
}
