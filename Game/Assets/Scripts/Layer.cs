// Unity layers the scripts put objects on (8: game GUI, the layer the tutorial gives back after its own 30;
// 9: reel tiles and the overlays OverlayReelSix lays over them; 10: mini game objects)
public static class Layer
{
	/// <summary>
	/// Unity keeps layers 0..7 for its own use; 8 is the first user layer.
	/// </summary>
	public const int GameUI = 8;
	public const int Tile = 9;
	public const int MiniGame = 10;
}
