/*
 * A named test that is given a server URL and a debug flag, then run through test().
 */
using UnityEngine;

namespace Melnomex.Test
{
	public interface TestCase
	{
		void setServerURL(string url);

		void setDebugMode(bool debug);

		string getName();

		bool test();
	}
}
