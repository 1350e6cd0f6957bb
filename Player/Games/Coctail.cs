// The "coctail" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Coctail(CoctailGame g)
		{
			GameObject space = Child(null, "GameSpace", new Vector3(0, 0, 0));
			Child(null, "Bartender_Twofish", new Vector3(36, 2, -60));
			g.MixerMan = GroupB.Set(g.MixerMan, Root<BgHumanAnimation>("MixerMan", b => { }).gameObject);
			Root<CoctailBigWin>("CoctailBigWin", b =>
			{
				b.goBarStools = GroupB.Children(b.gameObject, "BarStool", 5);
				b.goRomaiGyertya = GroupB.Children(b.gameObject, "RomaiGyertya", 2);
				b.mGameSpace = space;
			});
			// the shakers of the pick bonus: each holds its button (named by index), its particles and its animated sprite
			GameObject ui = GameObject.Find("UI Root");
			Root<CoctailBonusGameMan>("CoctailBonusGameMan", m =>
			{
				m.mMiniBonus = new GameObject[8];
				m.mMiniLabel = new UILabel[8];
				for (int i = 0; i < 8; i++)
				{
					m.mMiniBonus[i] = Child(m.gameObject, "MiniBonus" + i);
					Button(m.mMiniBonus[i], "" + i, "");
					Child(m.mMiniBonus[i], "ParticleBurst").AddComponent<ParticleSystem>();
					GameObject bg = Child(m.mMiniBonus[i], "sprBg");
					bg.AddComponent<UISprite>();
					bg.AddComponent<UISpriteAnimation>();
					m.mMiniLabel[i] = Child(m.gameObject, "MiniLabel" + i).AddComponent<UILabel>();
				}
			}, ui);
		}
	}
}
