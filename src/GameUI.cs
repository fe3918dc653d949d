using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The match UI: the countdown to the next tile removal and a profile for each character, the left
/// player's first.
/// </summary>
public class GameUI : MonoBehaviour
{
	[SerializeField]
	private Text _timeText;
	[SerializeField]
	private CharacterProfile _profilePrefab;

	private List<CharacterProfile> _profiles = new List<CharacterProfile>();

	public void UpdateTime(float seconds)
	{
		_timeText.text = Mathf.CeilToInt(seconds).ToString();
	}

	public void ClearTime()
	{
		_timeText.text = "";
	}

	public CharacterProfile CreateProfile()
	{
		CharacterProfile profile = Instantiate(_profilePrefab, transform);
		_profiles.Add(profile);
		return profile;
	}

	/// <summary>
	/// Removes every profile but the first, the left player's.
	/// </summary>
	public void ClearRightProfiles()
	{
		RemoveProfiles(1);
	}

	public void ResetProfiles()
	{
		RemoveProfiles(0);
	}

	private void RemoveProfiles(int keep)
	{
		for (int index = _profiles.Count - 1; index >= keep; index--)
		{
			Destroy(_profiles[index].gameObject);
			_profiles.RemoveAt(index);
		}
	}
}
