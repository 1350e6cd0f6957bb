/*
 * A message body of type "serverInfoRes" holding five strings, Server, Version, Type, Name and
 * Urlprefix, all printed by ParamString.
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    public class ServerInfo : Melnomex.Server.API.OWBody {
        public const string TYPE = "serverInfoRes";

        public ServerInfo() : 
                base("serverInfoRes") {
        }

        public string Server {
            get;
            set;
        }

        public string Version {
            get;
            set;
        }

        /// <summary>
        /// This Type property is separate from the TYPE constant; its value is only stored here and
        /// printed by ParamString.
        /// </summary>
        public string Type {
            get;
            set;
        }

        public string Name {
            get;
            set;
        }

        public string Urlprefix {
            get;
            set;
        }

        /// <summary>
        /// Prints all five in declaration order, with empty text after the equals sign for each one
        /// that is null.
        /// </summary>
        public override void ParamString(StringBuilder s) {
            s.Append(", Server=" + this.Server);
            s.Append(", Version=" + this.Version);
            s.Append(", Type=" + this.Type);
            s.Append(", Name=" + this.Name);
            s.Append(", Urlprefix=" + this.Urlprefix);
        }
    }
}
