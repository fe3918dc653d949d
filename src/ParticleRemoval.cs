using UnityEngine;

/// <summary>
/// Destroys its object 5.5 seconds after it starts, clearing explosion effects.
/// </summary>
public class ParticleRemoval : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		Invoke("Remove", 5.5f);
	}

	// Update is called once per frame
	void Update()
	{

	}

	void Remove()
	{
		Destroy(gameObject);
	}
}
