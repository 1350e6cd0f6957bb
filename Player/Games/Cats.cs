// The "cats" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Cats(CatsGame g)
		{
		}
	}
}
