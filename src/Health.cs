using UnityEngine;
using UnityEngine.UI; // for health bar anim

/// <summary>
/// Tracks hit points for a character and mirrors them onto an optional health bar.
/// </summary>
public class Health : MonoBehaviour
{
	#region Member Fields
	public HealthBar healthBar;
	[SerializeField]
	private float _maxHealth = 100f; // the max amount of our health
	[SerializeField]
	private float _currentHealth = 100f; // the current amount of our health

	#endregion

	#region Public Methods
	public float maxHealth { get { return _maxHealth; } }
	public float currentHealth { get { return _currentHealth; } }



	/// <summary>
	/// Ratio of current to max, 0..1 while max is positive; a zero max gives a non-finite result.
	/// </summary>
	public float healthPercent
	{
		get
		{
			return _currentHealth / _maxHealth;
		}
	}

	#endregion
	/// <summary>
	/// Any serialized current value is overwritten so every spawn starts at full health.
	/// </summary>
	void Start()
	{
		_currentHealth = _maxHealth;
	}

	#region Public Methods

	/// <summary>
	/// Health is floored at zero, so callers can test for death with &lt;= 0.
	/// </summary>
	public void Damage(int damage)
	{
		_currentHealth -= damage;
		//if health runs below zero, stop at zero
		if (_currentHealth < 0)
		{
			_currentHealth = 0;
		}

		// The bar is optional; characters without a profile still take damage.
		if (healthBar)
		{
			healthBar.SetBar(healthPercent);
		}
	}
	#endregion
}
