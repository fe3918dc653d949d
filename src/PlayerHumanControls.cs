/*
 * Turns key presses into grid moves and shots for a Player through GameManager.OnPlayerMove and
 * Player.OnPlayerShoot. Movement stays locked until StartControls zeroes the cooldown, and after
 * each handled key it stays locked for the Player's movementCoolDownRate.
 */
using UnityEngine;

[RequireComponent(typeof(Player))]
public class PlayerHumanControls : MonoBehaviour
{
	[SerializeField]	private KeyCode _up = KeyCode.W; //deaults
	[SerializeField]	private KeyCode _down = KeyCode.S;
	[SerializeField]	private KeyCode _left = KeyCode.A;
	[SerializeField]	private KeyCode _right = KeyCode.D;
	private KeyCode _attackKey;
	private Player _player;
	/// <summary>
	/// The large start value keeps movement locked until StartControls is sent.
	/// </summary>
	private float _movementCooldown = 9999;

	public GameColor color { get { return _player.color; } }
	void Awake()
	{
		_player = GetComponent<Player>();
	}

	private void OnEnable()
	{
		_player = GetComponent<Player>();
	}

	// Update is called once per frame
	void Update()
	{
		_movementCooldown -= Time.deltaTime;
		if (_movementCooldown < 0)
		{
			// Only one direction is handled per frame, checked in the order up, down, right, left,
			// and the cooldown resets even when GameManager refuses the move.
			if (Input.GetKeyDown(_up))
			{
				GameManager.Instance.OnPlayerMove(_player, Direction.UP);
				_movementCooldown = _player.movementCoolDownRate;
			}
			else if (Input.GetKeyDown(_down))
			{
				GameManager.Instance.OnPlayerMove(_player, Direction.DOWN);
				_movementCooldown = _player.movementCoolDownRate;
			}
			else if (Input.GetKeyDown(_right))
			{
				GameManager.Instance.OnPlayerMove(_player, Direction.RIGHT);
				_movementCooldown = _player.movementCoolDownRate;
			}
			else if (Input.GetKeyDown(_left))
			{
				GameManager.Instance.OnPlayerMove(_player, Direction.LEFT);
				_movementCooldown = _player.movementCoolDownRate;
			}
		}

		// Shooting ignores the movement cooldown because Player.OnPlayerShoot applies its own
		// recharge, and the attack key is only set through SetControls.
		if (Input.GetKeyDown(_attackKey))
		{
			_player.OnPlayerShoot();
		}
	}

	public void SetControls(PlayerControls movementControls)
	{
		_up = movementControls.up;
		_down = movementControls.down;
		_left = movementControls.left;
		_right = movementControls.right;

		_attackKey = movementControls.attack1;
	}

	public void StartControls()
	{
		_movementCooldown = 0;
		enabled = true;
	}

	public void StopMoving()
	{
		enabled = false;
	}
}
