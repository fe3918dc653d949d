/// <summary>
/// One entry of a wave: where the enemy starts, what it is and how it thinks.
/// </summary>
[System.Serializable]
public class Enemy
{
	public int startingCol;
	public int startingRow;
	public Player enemy;
	public AiType ai;
}
