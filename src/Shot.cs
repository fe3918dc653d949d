using UnityEngine;

/// <summary>
/// A shot flying along forward; characters of another colour take its damage (see Player.OnTriggerEnter).
/// </summary>
public class Shot : MonoBehaviour
{
	public GameColor color;
	public Vector3 forward;
	public float rechargeSpeed = 0.5f;
	public int damage = 10;

	[SerializeField]
	private float _speed = 40f;

	// Update is called once per frame
	void Update()
	{
		transform.position += forward * (_speed * Time.deltaTime);
	}
}
