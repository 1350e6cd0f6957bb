/// <summary>
/// GROW is declared first, so it is the default value.
/// </summary>
public enum DropTextState
{
	GROW, WAIT, FADE
}
