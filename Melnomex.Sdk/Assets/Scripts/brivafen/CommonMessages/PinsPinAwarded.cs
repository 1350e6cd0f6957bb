/*
 * Body of type "pins.pinAwarded" that names an Item string and an integer Level. ParamString
 * appends both, and a null Item prints as empty, e.g. ", Item=, Level=3".
 */
using System.Text;

namespace Melnomex.Server.API
{
	// Pins.PinAwarded
	public class Pins_PinAwarded : OWBody
	{
		public const string TYPE = "pins.pinAwarded";

		public Pins_PinAwarded() : base(TYPE) {}


		public string Item { get; set; }

		public int Level { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Item=" + Item);
            s.Append(", Level=" + Level);
        }
	}
}
