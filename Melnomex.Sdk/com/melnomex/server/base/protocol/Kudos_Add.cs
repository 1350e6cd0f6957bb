/*
 * Defines the "kudos.add" message body: a user id, game name, game type and an optional numeric
 * type, written as text after the fields its RTPBody base writes.
 */
using System.Text;
using System.Linq;
using System;

namespace Melnomex.Server.API {
public class Kudos_Add : RTPBody {
    public const string TYPE = "kudos.add";
    /// <summary>
    /// The constructor repeats the literal instead of using TYPE, so a change to one must be made
    /// to the other too.
    /// </summary>
    public Kudos_Add() : base("kudos.add") { }
    public string Uid { get; set; }
    public string GameName { get; set; }
    public string GameType { get; set; }
    public int? Type { get; set; }
    public override void ParamString(StringBuilder s) {
        base.ParamString(s);
        s.Append(", Uid=" + Uid);
        s.Append(", GameName=" + GameName);
        s.Append(", GameType=" + GameType);
        s.Append(", Type=" + Type);
    }
}
}
