using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	private float EXTRA_TIME = 0f;
	private int _leftStartingBlock = 16;
	private int _rightStartingBlock = 23;

	private float SLOW_REMOVAL_TIME = 10f;
	private float MEDIUM_REMOVAL_TIME = 5f;
	private float FRANTIC_REMOVAL_TIME = 5f;

	public GameUI ui;


	[SerializeField]
	private PlayerControls leftPlayerControls;
	[SerializeField]
	private PlayerControls rightPlayerControls;

	[SerializeField]
	private Player[] playerSpawns;
	[SerializeField]
	private ChangeSpeed _removalSpeed;

	[SerializeField]
	private GameObject blueExplosion;
	[SerializeField]
	private GameObject redExplosion;

	public ScreenManager screenManager;

	public GameStage gameStage;

	public Material[] materialColors;

	private Difficulty _difficulty;

	private float _timeToRemoval;
	private float _resetRemovalTime = 5f;

	private int _waveIndex = 0;
	[SerializeField]
	private EnemyWaves[] easyWaves;
	[SerializeField]
	private EnemyWaves[] mediumWaves;
	[SerializeField]
	private EnemyWaves[] hardWaves;
	[SerializeField]
	private EnemyWaves[] playerWave;

	private EnemyWaves[] _selectedWaveSet;

	private bool _gameActive = false;
	private bool _removeActive = false;

	private int _removeIndex = 0;

	private List<Player> _leftPlayers;
	private List<Player> _rightPlayers;

	private bool _vsHuman = false;

	public bool gameActive { get { return _gameActive; } }

	void Awake()
	{
		if (Instance != null) Destroy(gameObject);//If there is an instance already, DESTROY!
		else
		{
			Instance = this;

			#if !UNITY_STANDALONE_WIN
			#else
			Screen.SetResolution(950, 540, false);
			#endif
		}
	}

	private void OnEnable()
	{
		if (Instance == null) Instance = this;
	}
	void Start()
	{
		ui.gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update()
	{
		if (_gameActive)
		{
			if (_removeActive)
			{
				_timeToRemoval -= Time.deltaTime;

				if (_timeToRemoval < 0)
				{
					_timeToRemoval += _resetRemovalTime;

					OnRemoveTileTime();
				}

				ui.UpdateTime(_timeToRemoval);
			}
		}
	}

	public void SetPlayerKeyboard(PlayerControls control)
	{
		leftPlayerControls = control;
	}

	public void SetDifficulty(Difficulty newDifficulty)
	{
		_difficulty = newDifficulty;

		if (newDifficulty == Difficulty.VsHuman) _vsHuman = true;
		else _vsHuman = false;
	}

	/// <summary>
	/// 
	/// Spawn initial stage layout
	/// Removal of all previous enemies and shots
	/// Spawns initial players
	/// 
	/// </summary>
	public void SpawnStage()
	{
		_waveIndex = 0;

		Shot[] enemyShots = GetComponentsInChildren<Shot>();
		for (int index = enemyShots.Length - 1; index >= 0; index--)
		{
			Destroy(enemyShots[index].gameObject);
		}

		_removeIndex = 0;

		gameStage.ResetTiles();

		ui.ResetProfiles();

		_leftPlayers = new List<Player>();
		AddLeftPlayer();

		AddRightPlayer();



		switch (_removalSpeed)
		{
			case ChangeSpeed.Slow:
				_resetRemovalTime = SLOW_REMOVAL_TIME;
				break;
			case ChangeSpeed.Medium:
				_resetRemovalTime = MEDIUM_REMOVAL_TIME;
				break;
			case ChangeSpeed.Frantic:
				_resetRemovalTime = FRANTIC_REMOVAL_TIME;
				break;
		}

		ui.gameObject.SetActive(true);

		OnStartWave();
	}

	public void AddLeftPlayer()
	{
		GameObject obj = SpawnPlayer(playerSpawns[0], _leftStartingBlock, GameColor.Blue);
		obj.name = "Left";
		obj.transform.localEulerAngles = new Vector3(0, 90, 0);
		obj.AddComponent<PlayerHumanControls>();
		Player player = obj.GetComponent<Player>();
		player.SetControls(leftPlayerControls);
		player.SetProfile(ui.CreateProfile());
		_leftPlayers.Add(player);
	}

	public void AddRightPlayer()
	{
		_rightPlayers = new List<Player>();

		switch (_difficulty)
		{
			case Difficulty.Easy:
				_selectedWaveSet = easyWaves;
				_removalSpeed = ChangeSpeed.Slow;
				SpawnNewWave();
				break;
			case Difficulty.Medium:
				_selectedWaveSet = mediumWaves;
				_removalSpeed = ChangeSpeed.Medium;
				SpawnNewWave();
				break;
			case Difficulty.Hard:
				_selectedWaveSet = hardWaves;
				_removalSpeed = ChangeSpeed.Frantic;
				SpawnNewWave();
				break;
			case Difficulty.VsHuman:
				GameObject rPlayer = SpawnPlayer(playerSpawns[0], _rightStartingBlock, GameColor.Red);
				rPlayer.GetComponent<Player>().SetProfile(ui.CreateProfile());
				rPlayer.transform.localEulerAngles = new Vector3(0, -90, 0);
				rPlayer.AddComponent<PlayerHumanControls>();
				rPlayer.GetComponent<Player>().SetControls(rightPlayerControls);
				_rightPlayers.Add(rPlayer.GetComponent<Player>());
				_selectedWaveSet = playerWave;
				break;
		}
	}

	public GameObject SpawnPlayer(Player playerType, int startingIndex, GameColor startUpColor)
	{
		Player newPlayer = GameObject.Instantiate(playerType, gameStage.transform);

		newPlayer.SetLocation(startingIndex);

		newPlayer.transform.localPosition = gameStage.GetIndex(startingIndex).transform.localPosition + Vector3.up;
		newPlayer.GetComponent<Player>().SetColor(startUpColor);

		return newPlayer.gameObject;
	}

	public bool OnPlayerMove(Player player, Direction direction)
	{
		bool validMove = false;

		GameTile potentialTile = gameStage.GetIndex(player.tileIndex + (int)direction);
		GameTile currentTile = gameStage.GetIndex(player.tileIndex);

		//check if there is another character on the target tile
		Player[] charactersInScene = gameStage.GetComponentsInChildren<Player>();

		foreach (Player character in charactersInScene)
		{
			if (character.tileIndex == player.tileIndex + (int)direction) return false;
		}

		if (potentialTile != null)
		{
			if (potentialTile.gameColor == player.color)
			{
				int distance = Mathf.CeilToInt((Vector2.Distance(new Vector2(potentialTile.row, potentialTile.col), new Vector2(currentTile.row, currentTile.col))));

				if (distance > 1)
				{
					validMove = false;
				}
				else
				{
					validMove = true;
				}
			}
		}
		if (validMove)
		{
			player.transform.localPosition = potentialTile.transform.localPosition + Vector3.up;
			player.SetLocation(player.tileIndex + (int)direction);
		}

		return validMove;
	}

	public void OnRemoveTileTime()
	{
		int[] indexPattern1 = { 0, 1, 2, 3, 8, 9, 10, 11, 16, 17, 18, 19, 21, 22, 23, 24, 29, 30, 31, 32 };
		int[] indexPatternMirror = { 7, 6, 5, 4, 15, 14, 13, 12, 23, 22, 21, 20, 25, 26, 27, 28, 33, 34, 35, 36 };

		gameStage.RemoveTile(indexPattern1[_removeIndex]);
		gameStage.RemoveTile(indexPatternMirror[_removeIndex]);

		_removeIndex++;

		if (_removeIndex >= indexPattern1.Length || _removeIndex >= indexPatternMirror.Length) _removeIndex--;
	}

	/////////////////////
	// Enemy Controls //
	////////////////////

	public void OnEnemyDeath(Player player)
	{
		GameObject explode = GameObject.Instantiate((player.color == GameColor.Blue) ? blueExplosion : redExplosion);
		explode.transform.position = player.transform.position + Vector3.up * 5f;

		if (_rightPlayers.IndexOf(player) != -1) _rightPlayers.RemoveAt(_rightPlayers.IndexOf(player));

		if (_rightPlayers.Count < 1)
		{
			_timeToRemoval += EXTRA_TIME;
			OnEndWave();
		}
	}

	private void SpawnNewWave()
	{
		_removeIndex--; //slight damage hack 
		if (_removeIndex < 0) _removeIndex = 0;

		ui.ClearRightProfiles();

		EnemyWaves wave = _selectedWaveSet[_waveIndex];

		for (int index = 0; index < wave.enemy.Count; index++)
		{
			Enemy enemy = wave.enemy[index];

			GameTile potentialTile = gameStage.GetIndex(enemy.startingCol, enemy.startingRow);

			if (potentialTile == null || potentialTile.gameColor != GameColor.Red) continue; //cannot spawn on non right tile

			Player newPlayer = GameObject.Instantiate(enemy.enemy, gameStage.transform);

			newPlayer.transform.localEulerAngles = new Vector3(0, -90, 0);

			newPlayer.SetLocation(enemy.startingCol, enemy.startingRow);

			newPlayer.transform.localPosition = gameStage.GetIndex(newPlayer.tileIndex).transform.localPosition + Vector3.up;
			newPlayer.SetColor(GameColor.Red);
			newPlayer.GetComponent<Player>().SetProfile(ui.CreateProfile());


			switch (enemy.ai)
			{
				case AiType.AiBasic:
					newPlayer.gameObject.AddComponent<PlayerComputerEasyControls>();
					break;
				case AiType.Lizer:
					newPlayer.gameObject.AddComponent<PlayerComputerLizerControls>();
					break;
				case AiType.MrTroy:
					newPlayer.gameObject.AddComponent<PlayerComputerMrTroyControls>();
					break;
			}
			_rightPlayers.Add(newPlayer);
		}
	}

	private void OnStartWave()
	{
		_gameActive = true;
		_removeActive = true;

		_timeToRemoval = 0;

		Player[] activePlayers = gameStage.GetComponentsInChildren<Player>();

		foreach (Player player in activePlayers)
		{
			player.SendMessage("StartControls");
		}
	}

	private void OnEndWave()
	{
		gameStage.StopChangingTiles();

		_waveIndex++;

		if (!_gameActive) return;
		if (_waveIndex >= _selectedWaveSet.Length)
		{
			OnWinComplete();
		}
		else
		{
			SpawnNewWave();
		}
	}

	/// <summary>
	/// 
	/// Removal of all previous enemies and shots
	/// and stops the tile switching
	/// 
	/// </summary>
	private void Cleanup()
	{
		Shot[] enemyShots = GetComponentsInChildren<Shot>();
		foreach (Shot shot in enemyShots)
		{
			shot.enabled = false;
		}

		gameStage.StopChangingTiles();
	}

	private void OnWinComplete()
	{
		ui.ClearTime();

		_removeActive = false;

		Cleanup();

		//show win screen
		ScreenManager.Instance.Show("WinScreen");

		foreach (Player player in _leftPlayers)
		{
			player.GetComponent<PlayerHumanControls>().enabled = false;
		}

		foreach (Player player in _rightPlayers)
		{
			player.GetComponent<PlayerHumanControls>().enabled = false;
		}

		Invoke("ReturnToTitle", 5f);
	}

	public void OnPlayerDeath(Player player)
	{
		GameObject explode = GameObject.Instantiate((player.color == GameColor.Blue) ? blueExplosion : redExplosion);
		explode.transform.position = player.transform.position + Vector3.up * 5f;

		_removeActive = false;

		_gameActive = false;

		foreach (Player rPlayer in _rightPlayers)
		{
			rPlayer.SendMessage("StopMoving");
		}

		Cleanup();

		OnLoseComplete();
	}

	private void OnLoseComplete()
	{
		ScreenManager.Instance.Show("LoseScreen");

		Invoke("ReturnToTitle", 5f);
	}

	private void ReturnToTitle()
	{
		for (int index = _leftPlayers.Count - 1; index >= 0; index--)
		{
			Destroy(_leftPlayers[index].gameObject);
		}

		for (int index = _rightPlayers.Count - 1; index >= 0; index--)
		{
			Destroy(_rightPlayers[index].gameObject);
		}

		_leftPlayers = new List<Player>();
		_rightPlayers = new List<Player>();

		ui.ResetProfiles();

		ScreenManager.Instance.Show("TitlePanel");
	}

	///////////////////
	// control Tiles //
	///////////////////

	public void CheckTile(GameTile removedTile)
	{
		int tileIndex = gameStage.indexOf(removedTile);

		//check if there is another character on the target tile
		Player[] enemiesInScene = gameStage.GetComponentsInChildren<Player>();

		foreach (Player enemy in enemiesInScene)
		{
			if (enemy.tileIndex == tileIndex)
			{
				enemy.Damage(100);
			}
		}
	}

	void OnApplicationQuit()
	{
	}

	void OnDestroy()
	{
		// If we are currently the instance...
		if (Instance == this)

			// ... Remove the instance, because our component is being destroyed.
			Instance = null;
	}
}
