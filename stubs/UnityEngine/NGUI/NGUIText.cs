// Stand-in for the NGUI plug-in: NGUIText, here only the label alignment values.
public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
	}
}
