// The "pastryking" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void PastryKing(PastryKingGame g)
		{
		}
	}
}
