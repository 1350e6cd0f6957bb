namespace Melnomex.Server.API
{
    public partial class CasinoStartGameSession : OWBody
    {
        public const string TYPE = "casino.startGameSession";
    
        public CasinoStartGameSession (): base(TYPE)
        {
        }
    
        /// <summary>
        /// "new" hides an inherited Game member; a base-typed reference reads the inherited one
        /// instead.
        /// </summary>
        public new string Game { get; set; }
        public string Gid { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Game=" + Game);
            s.Append(", Gid=" + Gid);
        }
    }
}
