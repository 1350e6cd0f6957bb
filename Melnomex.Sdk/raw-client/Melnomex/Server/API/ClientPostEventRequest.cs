namespace Melnomex.Server.API
{
    public partial class ClientPostEventRequest : OWBody
    {
        public const string TYPE = "client.postEvent";
    
        public ClientPostEventRequest (): base(TYPE)
        {
        }
    
        /// <summary>
        /// The property shares its type's name, Event; null until set.
        /// </summary>
        public Event Event { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Event=" + Event);
        }
    }
}
