/// <summary>
/// How often tiles are removed.
/// </summary>
public enum ChangeSpeed
{
	Slow,
	Medium,
	Frantic
}
