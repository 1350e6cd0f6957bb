// Stand-in for the NGUI plug-in: UIAtlas (a texture cut into named sprites) and UISpriteData.
// The art is not in the repo: the atlas texture is blank and every sprite answers a blank cell; an animation's
// numbered frames ("name_0001") are one blank frame long, so frame numbers above 1 are not in the atlas.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
	public string name;
	public int x;
	public int y;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	private const int BlankSize = 256;

	private Texture mTexture;
	private readonly Dictionary<string, UISpriteData> mSprites = new Dictionary<string, UISpriteData>();

	public Texture texture
	{
		get
		{
			if (mTexture == null) mTexture = new Texture2D(BlankSize, BlankSize);
			return mTexture;
		}
	}

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		int frame;
		int us = name.LastIndexOf('_');
		if (us >= 0 && int.TryParse(name.Substring(us + 1), out frame) && frame > 1) return null;
		UISpriteData sd;
		if (!mSprites.TryGetValue(name, out sd))
		{
			sd = new UISpriteData { name = name, x = 0, y = 0, width = texture.width, height = texture.height };
			mSprites[name] = sd;
		}
		return sd;
	}
}
