using UnityEngine;

/// <summary>
/// The grid of tiles, row-major from the top-left: the left half blue, the right half red.
/// </summary>
public class GameStage : MonoBehaviour
{
	public const int COL = 8;
	public const int ROW = 5;

	[SerializeField]
	private GameTile _tilePrefab;
	[SerializeField]
	private float _tileSpacing = 10f;

	private GameTile[] _tiles;

	void Awake()
	{
		_tiles = new GameTile[COL * ROW];
		for (int index = 0; index < _tiles.Length; index++)
		{
			GameTile tile = Instantiate(_tilePrefab, transform);
			tile.col = index % COL;
			tile.row = index / COL;
			// Columns run along x and rows along z.
			tile.transform.localPosition = new Vector3(tile.col * _tileSpacing, 0, tile.row * _tileSpacing);
			_tiles[index] = tile;
		}
	}

	// Use this for initialization
	void Start()
	{
		ResetTiles();
	}

	/// <summary>
	/// The tile at that index, or null outside the grid.
	/// </summary>
	public GameTile GetIndex(int index)
	{
		if (index < 0 || index >= _tiles.Length) return null;
		return _tiles[index];
	}

	public GameTile GetIndex(int col, int row)
	{
		if (col < 0 || col >= COL) return null;
		return GetIndex(col + row * COL);
	}

	public int indexOf(GameTile tile)
	{
		return System.Array.IndexOf(_tiles, tile);
	}

	/// <summary>
	/// Every tile back to its starting colour, with no removal under way.
	/// </summary>
	public void ResetTiles()
	{
		foreach (GameTile tile in _tiles)
		{
			tile.StopRemoval();
			tile.SetColor((tile.col < COL / 2) ? GameColor.Blue : GameColor.Red);
		}
	}

	public void RemoveTile(int index)
	{
		GameTile tile = GetIndex(index);
		if (tile) tile.Remove();
	}

	public void StopChangingTiles()
	{
		foreach (GameTile tile in _tiles)
		{
			tile.StopRemoval();
		}
	}
}
