using UnityEngine;

/// <summary>
/// Marker subclass for the defeat panel.
/// </summary>
public class LoseScreen : BaseScreen
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
}
