using UnityEngine;

//Control our different screens visible and invisible, show and hide, set on off, etc
public class ScreenManager : MonoBehaviour
{
	public static ScreenManager Instance;

	[SerializeField] private BaseScreen[] screenList;

	/// <summary>
	/// The first instance wins; later copies destroy their whole GameObject.
	/// </summary>
	private void Awake()
	{
		if (Instance != null) Destroy(gameObject); //If there is an instance already, DESTROY!
		else
		{
			Instance = this;

			//make sure all screen are set to inactive first
			foreach (BaseScreen screen in screenList)
			{
				Hide(screen.name);
			}

			Show("TitlePanel");

		}
	}

	public void Hide(string screenTitle)
	{
		foreach (BaseScreen screen in screenList)
		{
			// Matches by GameObject name, so a screen's object name must equal the string passed
			// in.
			if (screen.name == screenTitle)
			{
				screen.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Hides every screen first, so at most the named screen stays visible; an unknown name leaves
	/// all hidden.
	/// </summary>
	public void Show(string screenTitle)
	{

		foreach (BaseScreen screen in screenList)
		{
			Hide(screen.name);
		}

		foreach (BaseScreen screen in screenList)
		{
			if (screen.name == screenTitle)
			{
				screen.gameObject.SetActive(true);
			}
		}
	}
}
