/// <summary>
/// Declares position and item-type enumerations and a callback delegate type that receives one
/// integer value.
/// </summary>
public enum KOPos {
	Middle,
	Left,
	Right,
}
public enum KOType {
	ChocolateBunny,
	WhiteBunnyEggs,
	MarschmallowPeeps,
	Jelly,
	EggYellow,
	EggPurple,
	EggGreen,
	EggBlue,
	BasketChiken,
	ChocolateEgg,
	ChocoBunnyDefault,
}
public delegate void DoubleOrNothingResponse(int aWining);
