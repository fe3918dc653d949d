using UnityEngine;

/// <summary>
/// A character's panel in the UI.
/// </summary>
public class CharacterProfile : MonoBehaviour
{
	public HealthBar healthBar;
}
