// Stand-in for the Unity engine, not the engine itself: the value types, assets, renderers, colliders,
// input and attributes that the game's scripts use. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	/// <summary>
	/// Holds only Euler angles: the stand-in turns about the vertical axis alone.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None, Return, Space, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5,
		A, D, Q, S, W, Z, UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		// True in the frame after the key was pressed.
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		Dictionary<int, float> _weights = new Dictionary<int, float>();

		public void SetBlendShapeWeight(int index, float value) => _weights[index] = value;
		public float GetBlendShapeWeight(int index) => _weights.TryGetValue(index, out float value) ? value : 0f;

		internal override Component Copy()
		{
			SkinnedMeshRenderer copy = (SkinnedMeshRenderer)base.Copy();
			copy._weights = new Dictionary<int, float>(_weights);
			return copy;
		}
	}

	public class Collider : Component
	{
	}

	/// <summary>
	/// An axis-aligned box in world space around the object's position.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 gap = transform.position + center - other.transform.position - other.center;
			Vector3 reach = (size + other.size) * 0.5f;
			return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class CreateAssetMenuAttribute : Attribute
	{
		public string fileName;
		public string menuName;
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
