using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class DeleteTestUserResponse : OWBody
    {
        /// <summary>
        /// Plain "deleteTestUser", without the request's "_d_" prefix.
        /// </summary>
        public const string TYPE = "deleteTestUser";
    
        public DeleteTestUserResponse (): base(TYPE)
        {
        }
    
        public string Fbid { get; set; }
        /// <summary>
        /// Object-valued dictionary, null until set.
        /// </summary>
        public Dictionary<String,Object> Result { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Fbid=" + Fbid);
            s.Append(", Result=" + Result);
        }
    }
}
