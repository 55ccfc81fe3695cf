// Stand-in for the Unity engine: only what the scripts call, and a frame loop that plays the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public enum KeyCode { A, D, S, W }

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Unity's deltaTime is a read-only property the engine sets each frame; here it is a plain
		/// field keeping whatever the host or a test last assigned.
		/// </summary>
		public static float deltaTime;
	}

	public static class Input
	{
		static string held = "", before = "";

		/// <summary>
		/// Unity reads keys from the input devices; this stub takes them only from a string of
		/// letters per frame and keeps the previous string for GetKeyDown and GetKeyUp.
		/// </summary>
		public static void SetKeys(string keys)
		{
			before = held;
			held = keys.ToUpperInvariant();
		}

		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetKeyDown(KeyCode key) => GetKey(key) && !before.Contains(key.ToString());
		public static bool GetKeyUp(KeyCode key) => !GetKey(key) && before.Contains(key.ToString());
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

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public struct Quaternion
	{
		Numerics.Quaternion value;

		Quaternion(Numerics.Quaternion value) => this.value = value;

		public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));

		public static Quaternion LookRotation(Vector3 forward) =>
			new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z), MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)), 0));

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(Numerics.Quaternion.Lerp(a.value, b.value, Math.Clamp(t, 0, 1)));

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			Numerics.Vector3 result = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), rotation.value);
			return new Vector3(result.X, result.Y, result.Z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 forward = this * new Vector3(0, 0, 1), right = this * new Vector3(1, 0, 0), up = this * new Vector3(0, 1, 0);
				return new Vector3(Degrees(MathF.Asin(-forward.y)), Degrees(MathF.Atan2(forward.x, forward.z)), Degrees(MathF.Atan2(right.y, up.y)));
			}
		}

		static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles => rotation.eulerAngles;

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class GameObject
	{
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Plays one frame over the scripts of the objects: Start before a script's first Update, then every Update, then every LateUpdate.
		public static void PlayFrame(string keys, params GameObject[] objects)
		{
			Input.SetKeys(keys);
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			scripts.ForEach(s => s.Call("Update"));
			scripts.ForEach(s => s.Call("LateUpdate"));
		}

		void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}
}
