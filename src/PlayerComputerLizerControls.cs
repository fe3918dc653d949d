using UnityEngine;


/// <summary>
/// Like the easy AI, but after a shot it steps right unless already in column 7.
/// </summary>
public class PlayerComputerLizerControls : MonoBehaviour
{
	private GameStage stage;    // the grid from which to grab pieces 

	private Player _opponent;
	private Player _player;

	[SerializeField]
	private float _timerResetTime = 0.5f;

	private float _movementCooldown = 0;


	// Use this for initialization
	void Start()
	{
		stage = GameManager.Instance.gameStage;
		_movementCooldown = 1f;
	}

	private void OnEnable()
	{
		_player = GetComponent<Player>();

		stage = GameManager.Instance.gameStage;
	}

	public void StartControls()
	{
		// Console message on each wave start.
		print(":D");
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
		if (_opponent == null)
		{
			var obj = GameObject.Find("Left");
			if (obj) _opponent = obj.GetComponent<Player>();
		}
		else
		{
			_movementCooldown -= Time.deltaTime;
			if (_movementCooldown < 0)
			{
				GameTile currentTile = stage.GetIndex(_player.tileIndex);
				GameTile opponentTile = stage.GetIndex(_opponent.tileIndex);

				GameTile forwardTile = null;

				// player level with our row, shoot him down, and if he is not on the far edge, unit can roll right, retain control
				if (opponentTile.row == currentTile.row)
				{
					_player.OnPlayerShoot();
					// It waits for the weapon recharge, so it acts again as soon as it can fire.
					_movementCooldown = _player.shootRecharge;

					// Column 7 is the right edge, so no step right is tried there.
					if (currentTile.col != 7)
					{
						GameManager.Instance.OnPlayerMove(_player, Direction.RIGHT);
					}
				}
				else if (opponentTile.row < currentTile.row)
				{
					forwardTile = stage.GetIndex(_player.tileIndex + (int)Direction.UP);

					if (forwardTile != null && forwardTile.gameColor == _player.color)
					{
						GameManager.Instance.OnPlayerMove(_player, Direction.UP);
						_movementCooldown = _timerResetTime;
					}
					else
					{
						// A blocked upward path makes it step left and retry after half the delay.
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
