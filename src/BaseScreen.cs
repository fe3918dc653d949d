using UnityEngine;

/// <summary>
/// Base type for panels that ScreenManager lists.
/// </summary>
public class BaseScreen : MonoBehaviour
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
