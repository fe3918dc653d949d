using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// GameManager and ScreenManager are singletons: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the scene that play/ builds and drives frames and keys as the program does.
/// </summary>
public class GameTests
{
	private const float FRAME = 0.025f;

	public GameTests()
	{
		Scene.Build();
		Run(FRAME);
	}

	private static void Run(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / FRAME); frame++) Host.RunFrame(FRAME);
	}

	private static void Press(KeyCode key)
	{
		Host.RunFrame(FRAME, key);
	}

	// Waits out the movement cooldown first.
	private static void Move(KeyCode key)
	{
		Run(0.5f);
		Press(key);
	}

	private static GameStage Stage => GameManager.Instance.gameStage;
	private static Player Left => GameObject.Find("Left").GetComponent<Player>();
	private static Player[] Enemies => Stage.GetComponentsInChildren<Player>().Where(character => character.color == GameColor.Red).ToArray();
	private static Shot[] Shots(GameColor color) => Stage.GetComponentsInChildren<Shot>().Where(shot => shot.color == color).ToArray();
	private static Image[] Bars => GameManager.Instance.ui.GetComponentsInChildren<Image>();
	private static bool Shown(string name) => GameObject.Find(name);
	private static float HealthOf(Player character) => character.GetComponent<Health>().currentHealth;

	[Fact]
	public void StartShowsOnlyTheTitle()
	{
		Assert.True(Shown("TitlePanel"));
		Assert.False(Shown("WinScreen"));
		Assert.False(Shown("LoseScreen"));
		Assert.False(GameManager.Instance.ui.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(KeyCode.Alpha1, typeof(PlayerComputerEasyControls), "10")]
	[InlineData(KeyCode.Alpha2, typeof(PlayerComputerLizerControls), "5")]
	[InlineData(KeyCode.Alpha3, typeof(PlayerComputerMrTroyControls), "5")]
	public void TitleKeyStartsAMatchAgainstTheFirstWave(KeyCode key, Type ai, string countdown)
	{
		Press(key);
		Run(FRAME);

		Assert.False(Shown("TitlePanel"));
		Assert.Equal(16, Left.tileIndex);
		Assert.Equal(new Vector3(0, 1, 20), Left.transform.localPosition);
		Player enemy = Assert.Single(Enemies);
		Assert.Equal(21, enemy.tileIndex);
		Assert.Equal(new Vector3(50, 1, 20), enemy.transform.localPosition);
		Assert.Contains(enemy.GetComponentsInChildren<MonoBehaviour>(), behaviour => behaviour.GetType() == ai);
		Assert.Equal(countdown, GameObject.Find("Countdown").GetComponent<Text>().text);
		Assert.Equal(2, Bars.Length);
	}

	[Fact]
	public void TwoPlayerKeyPutsASecondHumanOnTheRight()
	{
		Press(KeyCode.Alpha4);
		Run(FRAME);
		Player right = Assert.Single(Enemies);
		Assert.Equal(23, right.tileIndex);

		Press(KeyCode.UpArrow);
		Assert.Equal(15, right.tileIndex);
		Press(KeyCode.Return);
		Assert.Single(Shots(GameColor.Red));
	}

	[Fact]
	public void AzertyKeyMovesTheLeftPlayerWithZqsd()
	{
		Press(KeyCode.Alpha5);
		Press(KeyCode.Alpha1);
		Press(KeyCode.W);
		Assert.Equal(16, Left.tileIndex);
		Press(KeyCode.Z);
		Assert.Equal(8, Left.tileIndex);
	}

	[Fact]
	public void MovingTakesOneStepAPressOntoOwnFreeTiles()
	{
		Press(KeyCode.Alpha1);
		Player left = Left;
		Press(KeyCode.D);
		Press(KeyCode.D); // within the movement cooldown
		Assert.Equal(17, left.tileIndex);
		Assert.Equal(new Vector3(10, 1, 20), left.transform.localPosition);

		Move(KeyCode.D);
		Move(KeyCode.D);
		Move(KeyCode.D); // onto red
		Assert.Equal(19, left.tileIndex);

		Move(KeyCode.A);
		Move(KeyCode.A);
		Move(KeyCode.A);
		Move(KeyCode.A); // across the row's end
		Assert.Equal(16, left.tileIndex);

		Move(KeyCode.D);
		GameManager.Instance.AddLeftPlayer(); // a second character on tile 16
		Move(KeyCode.A);
		Assert.Equal(17, left.tileIndex);
	}

	[Fact]
	public void ShotFliesAlongTheRowAndHurtsOnlyTheOtherColour()
	{
		Press(KeyCode.Alpha1);
		Player front = Left;
		Player enemy = Enemies[0];
		Press(KeyCode.D);
		GameManager.Instance.AddLeftPlayer(); // behind, on tile 16, shooting with the same key

		Press(KeyCode.Space);
		Press(KeyCode.Space); // within the recharge
		Assert.Equal(2, Shots(GameColor.Blue).Length);
		Run(0.5f);
		Assert.Equal(100, HealthOf(front));
		Assert.Equal(100, HealthOf(enemy));

		Run(0.75f);
		Assert.Equal(80, HealthOf(enemy));
		Assert.Equal(0.8f, Bars[1].fillAmount, 3);
		Assert.Empty(Shots(GameColor.Blue));
	}

	[Fact]
	public void RemovalFlashesThePairThenKillsWhoeverStandsOnIt()
	{
		Press(KeyCode.Alpha1);
		Player left = Left;
		GameTile corner = Stage.GetIndex(0);
		Press(KeyCode.W);
		Move(KeyCode.W);
		Assert.Equal(0, left.tileIndex);

		Assert.Equal(GameColor.Blue, corner.gameColor);
		string[] shown = Enumerable.Range(0, 20).Select(frame => { Host.RunFrame(FRAME); return corner.GetComponent<Renderer>().material.name; }).Distinct().OrderBy(name => name).ToArray();
		Assert.Equal(new[] { "blue", "none" }, shown);

		Run(0.5f);
		Assert.Equal(GameColor.None, corner.gameColor);
		Assert.False(left.gameObject.activeSelf);
		Assert.True(Shown("LoseScreen"));
	}

	[Fact]
	public void StopChangingTilesSparesAFlashingTile()
	{
		Press(KeyCode.Alpha1);
		Run(0.5f);
		Stage.StopChangingTiles();
		Run(1.5f);
		Assert.Equal(GameColor.Blue, Stage.GetIndex(0).gameColor);
		Assert.Equal("blue", Stage.GetIndex(0).GetComponent<Renderer>().material.name);
	}

	// The left player goes up a row; the enemy follows after 1 s, then shoots at its own pace.
	[Theory]
	[InlineData(KeyCode.Alpha1, 2f, 13)]
	[InlineData(KeyCode.Alpha2, 0.5f, 14)]
	[InlineData(KeyCode.Alpha3, 0.25f, 14)]
	public void EnemyFollowsTheLeftPlayersRowAndShoots(KeyCode key, float pace, int tileAfterShot)
	{
		Press(key);
		Player enemy = Enemies[0];
		Press(KeyCode.W);
		Run(1.05f);
		Assert.Equal(13, enemy.tileIndex);

		Run(pace - 0.1f);
		Assert.Empty(Shots(GameColor.Red));
		Run(0.15f);
		Assert.Single(Shots(GameColor.Red));
		Assert.Equal(tileAfterShot, enemy.tileIndex);

		Run(2f); // stepping right stops at column 7
		Assert.Equal(tileAfterShot == 13 ? 13 : 15, enemy.tileIndex);
	}

	[Fact]
	public void ClearingEveryWaveShowsWinThenTheTitle()
	{
		Press(KeyCode.Alpha1);
		Enemies[0].Damage(100);
		Assert.Equal(new[] { 13, 30 }, Enemies.Select(enemy => enemy.tileIndex).OrderBy(index => index));
		Run(FRAME);
		Assert.Equal(3, Bars.Length);

		foreach (Player enemy in Enemies) enemy.Damage(100);
		Assert.True(Shown("WinScreen"));
		Run(4.9f);
		Assert.True(Shown("WinScreen"));
		Run(0.2f);
		Assert.True(Shown("TitlePanel"));
		Assert.Empty(Stage.GetComponentsInChildren<Player>());
	}

	[Fact]
	public void LeftPlayersDeathShowsLoseThenTheTitle()
	{
		Press(KeyCode.Alpha2);
		Player enemy = Enemies[0];
		Left.Damage(100);
		Assert.True(Shown("LoseScreen"));
		Assert.True(Shown("BlueExplosion"));

		Run(4.9f);
		Assert.Equal(21, enemy.tileIndex);
		Assert.True(Shown("LoseScreen"));
		Run(0.2f);
		Assert.True(Shown("TitlePanel"));
		Run(0.5f);
		Assert.False(Shown("BlueExplosion"));

		// A new match starts clean.
		Press(KeyCode.Alpha1);
		Assert.Equal(GameColor.Blue, Stage.GetIndex(0).gameColor);
		Assert.Equal(2, Stage.GetComponentsInChildren<Player>().Length);
		Run(FRAME);
		Assert.Equal(2, Bars.Length);
	}

	[Fact]
	public void EnemyModelBlendsFromZeroToHundredAndBack()
	{
		Press(KeyCode.Alpha1);
		SkinnedMeshRenderer skin = Enemies[0].GetComponentInChildren<SkinnedMeshRenderer>();
		Run(0.125f);
		Assert.Equal(50f, skin.GetBlendShapeWeight(0), 0);
		Run(0.125f);
		Assert.Equal(100f, skin.GetBlendShapeWeight(0), 0);
		Run(0.25f);
		Assert.Equal(0f, skin.GetBlendShapeWeight(0), 0);
	}

	[Fact]
	public void DamageStopsAtZeroAndTheBarShowsTheRatio()
	{
		Press(KeyCode.Alpha1);
		Player enemy = Enemies[0];
		enemy.Damage(30);
		Assert.Equal(0.7f, Bars[1].fillAmount, 3);
		enemy.Damage(100);
		Assert.Equal(0, HealthOf(enemy));
		Assert.Equal(0f, Bars[1].fillAmount);
	}

	[Fact]
	public void GetIndexGivesNullOutsideTheGrid()
	{
		Assert.Null(Stage.GetIndex(-1));
		Assert.Null(Stage.GetIndex(40));
		Assert.Null(Stage.GetIndex(8, 0));
		Assert.Null(Stage.GetIndex(0, 5));
		Assert.Equal(39, Stage.indexOf(Stage.GetIndex(7, 4)));
	}

	[Fact]
	public void ShowOfAnUnknownPanelHidesThemAll()
	{
		ScreenManager.Instance.Show("Nothing");
		Assert.False(Shown("TitlePanel"));
		Assert.False(Shown("WinScreen"));
		Assert.False(Shown("LoseScreen"));
	}
}
