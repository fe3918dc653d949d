/// <summary>
/// A step on the row-major stage grid; the value is the tile index offset.
/// </summary>
public enum Direction
{
	UP = -GameStage.COL,
	DOWN = GameStage.COL,
	LEFT = -1,
	RIGHT = 1
}
