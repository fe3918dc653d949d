/// <summary>
/// Which computer control GameManager adds to a wave's enemy.
/// </summary>
public enum AiType
{
	AiBasic,
	Lizer,
	MrTroy
}
