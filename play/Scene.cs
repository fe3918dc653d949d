using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what the engine's scene file would hold: built inactive, its serialized fields set, then
/// activated so that every Awake finds its fields in place. Prefabs sit under an inactive holder so
/// that only their copies run.
/// </summary>
public static class Scene
{
	public const float TILE_SPACING = 10f;

	public static void Build()
	{
		Host.Reset();
		GameObject scene = new GameObject("Scene");
		scene.SetActive(false);
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);

		// Slots 0 none, 1 red, 2 blue, for the tiles and the characters alike.
		Material[] materials = { new Material { name = "none" }, new Material { name = "red" }, new Material { name = "blue" } };

		GameTile tile = Add<GameTile>("Tile", prefabs);
		tile.gameObject.AddComponent<MeshRenderer>();

		Shot shot = Add<Shot>("Shot", prefabs);
		shot.gameObject.tag = "Hazard";
		shot.gameObject.AddComponent<BoxCollider>();
		shot.gameObject.AddComponent<ParticleRemoval>();

		Player player = Character("Player", prefabs, materials, shot);
		Add<MeshRenderer>("Model", player.gameObject);

		Player enemy = Character("Enemy", prefabs, materials, shot);
		SkinnedMeshRenderer skin = Add<SkinnedMeshRenderer>("Model", enemy.gameObject);
		Host.SetField(enemy, "_meshRenderer", skin);
		Host.SetField(enemy.gameObject.AddComponent<BlendKeyAnimator>(), "_skinnedMeshRenderer", skin);

		GameManager manager = Add<GameManager>("GameManager", scene);
		GameStage stage = Add<GameStage>("Stage", manager.gameObject);
		Host.SetField(stage, "_tilePrefab", tile);
		Host.SetField(stage, "_tileSpacing", TILE_SPACING);

		ScreenManager screens = Add<ScreenManager>("ScreenManager", scene);
		BaseScreen title = Add<BaseScreen>("TitlePanel", screens.gameObject);
		title.gameObject.AddComponent<TitleKeys>().azerty = Keys(KeyCode.Z, KeyCode.S, KeyCode.Q, KeyCode.D, KeyCode.Space);
		Host.SetField(screens, "screenList", new[] { title, Add<BaseScreen>("WinScreen", screens.gameObject), Add<LoseScreen>("LoseScreen", screens.gameObject) });

		GameUI ui = Add<GameUI>("GameUI", scene);
		Host.SetField(ui, "_timeText", Add<Text>("Countdown", ui.gameObject));
		CharacterProfile profile = Add<CharacterProfile>("Profile", prefabs);
		profile.healthBar = profile.gameObject.AddComponent<HealthBar>();
		Host.SetField(profile.healthBar, "_fill", profile.gameObject.AddComponent<Image>());
		Host.SetField(ui, "_profilePrefab", profile);

		manager.ui = ui;
		manager.screenManager = screens;
		manager.gameStage = stage;
		manager.materialColors = materials;
		Host.SetField(manager, "leftPlayerControls", Keys(KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.Space));
		Host.SetField(manager, "rightPlayerControls", Keys(KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Return));
		Host.SetField(manager, "playerSpawns", new[] { player });
		Host.SetField(manager, "blueExplosion", Add<ParticleRemoval>("BlueExplosion", prefabs).gameObject);
		Host.SetField(manager, "redExplosion", Add<ParticleRemoval>("RedExplosion", prefabs).gameObject);
		Host.SetField(manager, "easyWaves", new[] { Wave(enemy, (5, 2, AiType.AiBasic)), Wave(enemy, (5, 1, AiType.AiBasic), (6, 3, AiType.AiBasic)) });
		Host.SetField(manager, "mediumWaves", new[] { Wave(enemy, (5, 2, AiType.Lizer)), Wave(enemy, (5, 1, AiType.AiBasic), (6, 3, AiType.Lizer)) });
		Host.SetField(manager, "hardWaves", new[] { Wave(enemy, (5, 2, AiType.MrTroy)), Wave(enemy, (5, 0, AiType.Lizer), (6, 4, AiType.MrTroy)),
			Wave(enemy, (4, 1, AiType.MrTroy), (6, 2, AiType.MrTroy), (5, 3, AiType.Lizer)) });
		Host.SetField(manager, "playerWave", new[] { Wave(enemy) });

		scene.SetActive(true);
	}

	private static T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent.transform;
		return obj.AddComponent<T>();
	}

	// The box reaches the height a shot flies at, 5 above the character, and stays within its own row.
	private static Player Character(string name, GameObject parent, Material[] materials, Shot shot)
	{
		Player character = Add<Player>(name, parent);
		Host.SetField(character, "_characterMaterials", materials);
		character.shot = shot.gameObject;
		BoxCollider box = character.gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 5, 0);
		box.size = new Vector3(4, 10, 4);
		return character;
	}

	private static PlayerControls Keys(KeyCode up, KeyCode down, KeyCode left, KeyCode right, KeyCode attack)
	{
		PlayerControls controls = ScriptableObject.CreateInstance<PlayerControls>();
		controls.up = up;
		controls.down = down;
		controls.left = left;
		controls.right = right;
		controls.attack1 = attack;
		return controls;
	}

	private static EnemyWaves Wave(Player enemy, params (int col, int row, AiType ai)[] entries)
	{
		EnemyWaves wave = ScriptableObject.CreateInstance<EnemyWaves>();
		wave.enemy = new System.Collections.Generic.List<Enemy>();
		foreach (var entry in entries)
		{
			wave.enemy.Add(new Enemy { startingCol = entry.col, startingRow = entry.row, enemy = enemy, ai = entry.ai });
		}
		return wave;
	}
}

/// <summary>
/// The title panel's buttons as keys: 1 to 4 start a match, 5 gives the left player Z/Q/S/D.
/// </summary>
public class TitleKeys : MonoBehaviour
{
	public PlayerControls azerty;

	void Update()
	{
		for (int index = 0; index < 4; index++)
		{
			if (!Input.GetKeyDown(KeyCode.Alpha1 + index)) continue;
			GameManager.Instance.SetDifficulty((Difficulty)index);
			ScreenManager.Instance.Hide("TitlePanel");
			GameManager.Instance.SpawnStage();
			return;
		}
		if (Input.GetKeyDown(KeyCode.Alpha5)) GameManager.Instance.SetPlayerKeyboard(azerty);
	}
}
