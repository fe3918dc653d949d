using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game in a terminal: about 30 frames a second on the engine stand-in, the keys pressed
/// going to the next frame, and the stage drawn as text in place of the engine's renderer.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scene.Build();
		Console.Clear();
		Console.CursorVisible = false;
		Console.CancelKeyPress += (sender, args) => Console.CursorVisible = true;
		Stopwatch clock = Stopwatch.StartNew();
		while (true)
		{
			List<KeyCode> keys = new List<KeyCode>();
			while (Console.KeyAvailable)
			{
				if (Enum.TryParse(KeyName(Console.ReadKey(true).Key), out KeyCode key)) keys.Add(key);
			}
			float deltaTime = (float)clock.Elapsed.TotalSeconds;
			clock.Restart();
			Host.RunFrame(deltaTime, keys.ToArray());
			Console.SetCursorPosition(0, 0);
			Console.Write(Draw());
			Thread.Sleep(33);
		}
	}

	private static string KeyName(ConsoleKey key)
	{
		if (key == ConsoleKey.Spacebar) return "Space";
		if (key == ConsoleKey.Enter) return "Return";
		if (key >= ConsoleKey.D0 && key <= ConsoleKey.D9) return "Alpha" + (key - ConsoleKey.D0);
		return char.IsLetter(key.ToString()[0]) ? key.ToString() : "";
	}

	/// <summary>
	/// Tiles by the material they show now: (blue) [red], none blank; L and R mark the characters of
	/// each side, &gt; and &lt; the shots.
	/// </summary>
	private static string Draw()
	{
		List<string> lines = new List<string>();
		GameStage stage = GameManager.Instance.gameStage;
		Player[] characters = stage.GetComponentsInChildren<Player>();
		Shot[] shots = stage.GetComponentsInChildren<Shot>();
		for (int row = 0; row < GameStage.ROW; row++)
		{
			StringBuilder line = new StringBuilder();
			for (int col = 0; col < GameStage.COL; col++)
			{
				int index = col + row * GameStage.COL;
				char mark = ' ';
				foreach (Shot shot in shots.Where(shot => (int)Math.Round(shot.transform.localPosition.x / Scene.TILE_SPACING) == col && (int)Math.Round(shot.transform.localPosition.z / Scene.TILE_SPACING) == row))
				{
					mark = shot.forward.x > 0 ? '>' : '<';
				}
				foreach (Player character in characters.Where(character => character.tileIndex == index))
				{
					mark = character.color == GameColor.Blue ? 'L' : 'R';
				}
				Material material = stage.GetIndex(index).GetComponent<Renderer>().material;
				string look = material == null ? "none" : material.name;
				line.Append(look == "blue" ? "(" + mark + ")" : look == "red" ? "[" + mark + "]" : " " + mark + " ");
			}
			lines.Add(line.ToString());
		}
		lines.Add("");
		foreach (string panel in new[] { "TitlePanel", "WinScreen", "LoseScreen" })
		{
			if (GameObject.Find(panel)) lines.Add(panel);
		}
		if (GameObject.Find("TitlePanel")) lines.Add("1 Easy  2 Medium  3 Hard  4 Two players  5 Z/Q/S/D keys");
		GameObject countdown = GameObject.Find("Countdown");
		if (countdown) lines.Add("Next removal: " + countdown.GetComponent<Text>().text);
		foreach (Image bar in GameManager.Instance.ui.GetComponentsInChildren<Image>())
		{
			lines.Add("[" + new string('#', (int)Math.Round(bar.fillAmount * 20)).PadRight(20) + "]");
		}
		// Clears the rest of each line and of the screen, so nothing stale stays.
		return string.Join("\x1b[K\n", lines) + "\x1b[K\n\x1b[J";
	}
}
