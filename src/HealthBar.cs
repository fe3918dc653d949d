using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a health ratio as the fill of an image.
/// </summary>
public class HealthBar : MonoBehaviour
{
	[SerializeField]
	private Image _fill;

	public void SetBar(float percent)
	{
		_fill.fillAmount = percent;
	}
}
