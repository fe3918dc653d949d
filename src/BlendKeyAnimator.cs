/*
 * Ping-pongs the first blend shape of the assigned mesh between weight 0 and 100, taking
 * _animationSpeed seconds for each direction before reversing.
 */
using UnityEngine;

public class BlendKeyAnimator : MonoBehaviour
{
	[SerializeField]
	private SkinnedMeshRenderer _skinnedMeshRenderer;

	private float _animationSpeed = 0.25f;
	private float _animationTime = 0f;
	private bool _forwardAnimation = true;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		_animationTime += (_forwardAnimation == false)? -Time.deltaTime : Time.deltaTime;

		if (_animationTime < 0f)
		{
			_animationTime = 0f;
			_forwardAnimation = true;
		}else if(_animationTime > _animationSpeed)
		{
			_animationTime = _animationSpeed;
			_forwardAnimation = false;
		}

		// With the default 0.25, a time of 0.125 gives weight 50, and a full up-and-down cycle
		// takes half a second.
		_skinnedMeshRenderer.SetBlendShapeWeight(0, Mathf.Lerp(0, 100, _animationTime / _animationSpeed));
	}
}
