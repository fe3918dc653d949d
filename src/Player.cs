/*
 * Holds one combatant's grid tile, color, health and shot cooldown. GameManager places it and sets
 * its color and profile, and the control components call OnPlayerShoot. Damage from
 * opposite-colored shots or removed tiles goes through Damage, which reports a death back to
 * GameManager.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	[SerializeField]
	private Health _health;
	[SerializeField]
	private GameColor _color;

	[SerializeField]
	private Material[] _characterMaterials;
	[SerializeField]
	private Material[] _shotMaterials;
	[SerializeField]
	private Renderer _meshRenderer;

	public GameObject shot;
	private float _shootRecharge;
	[SerializeField]
	private float _shotRechargeRate;


	[SerializeField]
	private Transform _shotStartingLocation;

	public int tileIndex;

	[SerializeField]
	private float _movementCoolDownRate = 0.5f;

	public float movementCoolDownRate { get { return _movementCoolDownRate; } }

	public GameColor color { get { return _color; } }

	public float shootRecharge { get { return _shootRecharge; } }

	public void SetColor(GameColor newColor)
	{
		_color = newColor;

		// Materials are indexed 0 for None, 1 for Red and 2 for Blue, so the array needs three
		// entries for Blue to work.
		Material newMaterial = _characterMaterials[0];

		switch (newColor)
		{
			case GameColor.Blue:
				newMaterial = _characterMaterials[2];
				break;
			case GameColor.Red:
				newMaterial = _characterMaterials[1];
				break;
			case GameColor.None:
			default:
				newMaterial = _characterMaterials[0];
				break;
		}

		// Falls back to the first child MeshRenderer when none is assigned in the inspector.
		if (_meshRenderer == null) _meshRenderer = GetComponentInChildren<MeshRenderer>();
		if (_meshRenderer != null)
		{
			_meshRenderer.material = newMaterial;
		}
	}

	public void SetControls(PlayerControls newControls)
	{
		PlayerHumanControls human = GetComponent<PlayerHumanControls>();

		if (human != null) human.SetControls(newControls);
	}

	public void OnPlayerShoot()
	{
		// _shootRecharge counts down in Update and goes negative, and each shot resets it to the
		// shot prefab's rechargeSpeed.
		if (_shootRecharge > 0f) return;

		GameObject newShot = GameObject.Instantiate(shot, transform.parent);

		if (_shotStartingLocation)
		{
			newShot.transform.position = _shotStartingLocation.position;
		}
		else
		{
			// Without a muzzle transform, the shot starts 5 units above and 5 in front of the
			// character.
			newShot.transform.position = transform.position + transform.up * 5f + transform.forward * 5f;
		}
		newShot.transform.rotation = transform.rotation;
		Shot shotScript = newShot.GetComponent<Shot>();
		shotScript.color = _color;
		shotScript.forward = transform.forward;
		_shootRecharge = shotScript.rechargeSpeed;
	}

	public void Damage(int damageValue)
	{
		_health.Damage(damageValue);
		// A character with human controls goes to OnPlayerDeath and any other goes to
		// OnEnemyDeath; the object is then deactivated, not destroyed.
		if (_health.currentHealth <= 0f)
		{
			//death 

			if(GetComponent<PlayerHumanControls>())
			{
				GameManager.Instance.OnPlayerDeath(this);
			}else
			{
				GameManager.Instance.OnEnemyDeath(this);
			}
			gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		switch (other.tag.ToLower())
		{
			case "hazard":
				// Shots of the character's own color pass through and remain.
				if (other.gameObject.GetComponent<Shot>().color != _color)
				{
					Damage(other.gameObject.GetComponent<Shot>().damage);
					Destroy(other.gameObject);
				}
				break;
		}
	}

	public void SetProfile(CharacterProfile newProfile)
	{
		// Adds a Health component when none is set, so that the profile's bar can be linked.
		if (!_health) _health = gameObject.AddComponent<Health>();
		_health.healthBar = newProfile.healthBar;
	}

	public void SetLocation(int col, int row)
	{
		// Row-major index: col 3, row 2 gives 3 + 2 * GameStage.COL.
		tileIndex = col + row * GameStage.COL;
	}

	public void SetLocation(int startingIndex)
	{
		tileIndex = startingIndex;
	}

	void Update()
	{
		_shootRecharge -= Time.deltaTime;
	}
}
