using UnityEngine;

/// <summary>
/// One tile of the stage. A removal flashes it for _warningTime seconds, then it becomes None and
/// whoever stands on it dies.
/// </summary>
public class GameTile : MonoBehaviour
{
	public int row;
	public int col;
	public GameColor gameColor;

	[SerializeField]
	private float _warningTime = 1.5f;
	[SerializeField]
	private float _flashTime = 0.25f;

	private float _removalTime = -1f; // below zero: no removal under way

	public void SetColor(GameColor newColor)
	{
		gameColor = newColor;
		Show(newColor);
	}

	/// <summary>
	/// Starts the warning; a tile that is already None or already warning is left as it is.
	/// </summary>
	public void Remove()
	{
		if (gameColor == GameColor.None || _removalTime >= 0f) return;
		_removalTime = _warningTime;
	}

	public void StopRemoval()
	{
		_removalTime = -1f;
		Show(gameColor);
	}

	// Update is called once per frame
	void Update()
	{
		if (_removalTime < 0f) return;

		_removalTime -= Time.deltaTime;
		if (_removalTime < 0f)
		{
			SetColor(GameColor.None);
			GameManager.Instance.CheckTile(this);
		}
		else
		{
			// Alternates between its colour and none every _flashTime seconds.
			Show(((int)(_removalTime / _flashTime) % 2 == 0) ? gameColor : GameColor.None);
		}
	}

	private void Show(GameColor shownColor)
	{
		GetComponent<Renderer>().material = GameManager.Instance.materialColors[(int)shownColor];
	}
}
