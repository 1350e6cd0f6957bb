// The "treasure" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Treasure(TreasureGame g)
		{
		}
	}
}
