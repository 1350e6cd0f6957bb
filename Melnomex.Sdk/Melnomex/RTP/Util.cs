using System;

namespace Melnomex.RTP {

	// cid utils

	public class Util {

		// Generate cids (prefix plus a running counter).  Usage:
		//   GenerateCID("ow");  // Sample result: ow-42
		public static String GenerateCID(String prefix) {
			// Not spec'ed to be thread safe:
			return string.Format("{0}-{1}", prefix, sm_counter++);
		}
		/// <summary>
		/// Starts at 0, so the first call to GenerateCID("ow") returns "ow-0"; the ulong wraps only
		/// after 2^64 calls.
		/// </summary>
		private static ulong sm_counter = 0;
	}
}
