namespace Melnomex.Server.API
{
    public partial class DeleteTestUserRequest : OWBody
    {
        /// <summary>
        /// Carries a "_d_" prefix that DeleteTestUserResponse's type string lacks.
        /// </summary>
        public const string TYPE = "_d_deleteTestUser";
    
        public DeleteTestUserRequest (): base(TYPE)
        {
        }
    
        public string Uid { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Uid=" + Uid);
        }
    }
}
