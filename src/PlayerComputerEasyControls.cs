using UnityEngine;

/// <summary>
/// Simple AI: it matches the left player's row, then shoots every _timerResetTime seconds.
/// </summary>
public class PlayerComputerEasyControls : MonoBehaviour
{
	private GameStage stage;    // the grid from which to grab pieces 

	private Player _opponent;
	private Player _player;

	[SerializeField]
	private float _timerResetTime = 2f;

	private float _movementCooldown = 0;
	// Use this for initialization

	void Start()
	{
		stage = GameManager.Instance.gameStage;
	}


	private void OnEnable()
	{
		_player = GetComponent<Player>();

		stage = GameManager.Instance.gameStage;
	}

	/// <summary>
	/// Sent by GameManager at wave start; it waits 1 second before the first action.
	/// </summary>
	public void StartControls()
	{
		_movementCooldown = 1;
		_opponent = GameObject.Find("Left").GetComponent<Player>();
		_player = GetComponent<Player>();
		stage = GameManager.Instance.gameStage;
	}

	private void StopMoving()
	{
		enabled = false;
	}

	// Update is called once per frame
	void Update()
	{
		// Keeps searching by name until the object called "Left" exists.
		if (_opponent == null) //required for end of game spawn, opponent may be null
		{
			var obj = GameObject.Find("Left");
			if (obj) _opponent = obj.GetComponent<Player>();
		}
		else
		{
			_movementCooldown -= Time.deltaTime;
			if (_movementCooldown < 0)
			{
				// shoot when level with the opponent's row, 
				// otherwise move a row towards the opponent

				GameTile currentTile = stage.GetIndex(_player.tileIndex);
				GameTile opponentTile = stage.GetIndex(_opponent.tileIndex);

				GameTile forwardTile = null;

				// Level with the opponent, so it fires instead of moving.
				if (opponentTile.row == currentTile.row)
				{
					_player.OnPlayerShoot();
					_movementCooldown = _timerResetTime;
				}
				else if (opponentTile.row < currentTile.row)
				{
					forwardTile = stage.GetIndex(_player.tileIndex + (int)Direction.UP);

					// It can move up only onto a tile of its own colour; otherwise it steps left
					// and retries after half the delay.
					if (forwardTile != null && forwardTile.gameColor == _player.color)
					{
						GameManager.Instance.OnPlayerMove(_player, Direction.UP);
						_movementCooldown = _timerResetTime;
					}
					else
					{
						GameManager.Instance.OnPlayerMove(_player, Direction.LEFT);
						_movementCooldown = _timerResetTime * 0.5f;
					}
				}
				else
				{
					GameManager.Instance.OnPlayerMove(_player, Direction.DOWN);
					_movementCooldown = _timerResetTime;
				}
			}
		}
	}
}
