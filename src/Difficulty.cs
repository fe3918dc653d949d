/// <summary>
/// Chosen on the title panel; VsHuman puts a second human on the right.
/// </summary>
public enum Difficulty
{
	Easy,
	Medium,
	Hard,
	VsHuman
}
