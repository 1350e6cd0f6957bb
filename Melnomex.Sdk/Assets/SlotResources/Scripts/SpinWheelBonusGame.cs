using System.Text;
using System.Collections.Generic;
namespace Melnomex.Server.API
{
	public class OW_SpinWheelBonusGame : OWObject
	{
		public const string TYPE = "ow.spinWheelBonusGame";
		public OW_SpinWheelBonusGame() : base(TYPE) { }

		public int Timer { get; set; } // timer value visible on intro and outcome screens

		/// <summary>
		/// Typed List&lt;object&gt;, so segment contents are not checked here.
		/// </summary>
		public List<object> Segments { get; set; } // [picked outcome, ...losing outcomes (pad with unwinnable secondary outcomes as needed)]

		/// <summary>
		/// Nullable because a missing value means a loss; 0 is a real index and points to the
		/// winning segment.
		/// </summary>
		public int? Outcome { get; set; } // index into the segments array, will equal 0, whenever winning outcome exists, absence of outcome means losing

		public int Next { get; set; } // amount of ticks to wait before moving onto next mini-game segment



        public override void ParamString(StringBuilder s)
        {
            s.Append(", Timer=" + Timer);
            s.Append(", Segments=" + ListToString(Segments));
            s.Append(", Outcome=" + Outcome);
            s.Append(", Next=" + Next);
        }
	}
}
