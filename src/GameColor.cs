/// <summary>
/// Colour of a tile, character or shot; the values are the material slots 0 none, 1 red, 2 blue.
/// </summary>
public enum GameColor
{
	None,
	Red,
	Blue
}
