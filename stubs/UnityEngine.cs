// Stands in for the Unity engine: what the scripts in src/ call, and Engine, Input.keys and
// Input.axes for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new();
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 forward => new(0, 0, 1);
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
		public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
		public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		N.Quaternion q;
		public static Quaternion identity => N.Quaternion.Identity;
		public static implicit operator N.Quaternion(Quaternion r) => r.q;
		public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { q = q };
		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 f = N.Vector3.Normalize(forward);
			return N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(f.X, f.Z), -MathF.Asin(f.Y), 0);
		}
	}

	public class Object
	{
		public string name;
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			// Copies each component but the Transform with MemberwiseClone and never copies
			// children, so a clone's fields point at the source's objects; Unity clones the whole
			// hierarchy and points references inside it at the copies.
			foreach(Component c in source.components.Skip(1)) c.CopyTo(copy);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}
		/// <summary>
		/// Removes a GameObject from live at once and throws on a component, while Unity's Destroy
		/// takes either and destroys at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) { GameObject.live.Remove((GameObject)obj); }
	}

	public class GameObject : Object
	{
		public static readonly List<GameObject> live = new();
		internal readonly List<Component> components = new();
		public string tag = "Untagged";
		public Transform transform => (Transform)components[0];
		public GameObject(string name) { this.name = name; AddComponent<Transform>(); live.Add(this); }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); c.gameObject = this; components.Add(c); return c; }
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public static GameObject Find(string name) => live.FirstOrDefault(g => g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		internal void CopyTo(GameObject target)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = target;
			target.components.Add(c);
		}
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		N.Vector3 localPosition;
		N.Quaternion localRotation = N.Quaternion.Identity;
		// A child keeps its place and turn relative to its parent.
		public Transform parent
		{
			get;
			set { Vector3 p = position; Quaternion r = rotation; field = value; position = p; rotation = r; }
		}
		N.Vector3 ParentPosition => parent == null ? N.Vector3.Zero : parent.position;
		N.Quaternion ParentRotation => parent == null ? N.Quaternion.Identity : parent.rotation;
		public Vector3 position
		{
			get => ParentPosition + N.Vector3.Transform(localPosition, ParentRotation);
			set => localPosition = N.Vector3.Transform((N.Vector3)value - ParentPosition, N.Quaternion.Inverse(ParentRotation));
		}
		public Quaternion rotation
		{
			get => ParentRotation * localRotation;
			set => localRotation = N.Quaternion.Inverse(ParentRotation) * value;
		}
		public Vector3 forward => TransformDirection(Vector3.forward);
		// Degrees 0 to 360, taken apart in Unity's order: Z first, then X, then Y.
		public Vector3 localEulerAngles
		{
			get
			{
				N.Quaternion q = localRotation;
				float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}
		const float Deg2Rad = MathF.PI / 180;
		static float Degrees(float radians) => (radians / Deg2Rad % 360 + 360) % 360;
		public Vector3 TransformDirection(Vector3 direction) => N.Vector3.Transform(direction, rotation);
		public void Translate(Vector3 translation) { position = position + TransformDirection(translation); }
		public void Rotate(Vector3 eulers) { localRotation *= N.Quaternion.CreateFromYawPitchRoll(eulers.y * Deg2Rad, eulers.x * Deg2Rad, eulers.z * Deg2Rad); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			N.Quaternion turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Deg2Rad);
			position = (N.Vector3)point + N.Vector3.Transform(position - point, turn);
			rotation = turn * rotation;
		}
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		// Mass 1, and the force acts for one physics step of 0.02 s.
		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
	}

	public class Collider : Component { public float radius = 0.5f; }

	public struct RaycastHit { public Collider collider { get; internal set; } }

	public static class Physics
	{
		// The nearest collider sphere that the ray enters within distance; one around the origin is not entered.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			N.Vector3 d = N.Vector3.Normalize(direction);
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach(Collider c in GameObject.live.Select(g => g.GetComponent(typeof(Collider))).OfType<Collider>())
			{
				N.Vector3 toCentre = c.transform.position - origin;
				if(toCentre.LengthSquared() <= c.radius * c.radius) continue;
				float along = N.Vector3.Dot(toCentre, d);
				float t = along - MathF.Sqrt(c.radius * c.radius - (toCentre.LengthSquared() - along * along));
				if(along > 0 && t <= nearest) { nearest = t; hitInfo.collider = c; }
			}
			return hitInfo.collider != null;
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Input
	{
		public static readonly HashSet<string> keys = new();
		public static readonly Dictionary<string, float> axes = new();
		public static bool GetKey(string name) => keys.Contains(name);
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}

	public static class Screen
	{
		public static int width = 800;
		public static bool showCursor = true;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool quitRequested;
		// Ends the old scene's objects; the host makes the new scene's.
		public static void LoadLevel(string name) { GameObject.live.Clear(); loadedLevelName = name; }
		public static void Quit() { quitRequested = true; }
	}

	public record struct Rect(float x, float y, float width, float height);

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class GUIStyle { }
	public class GUISkin { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public AudioClip clip;
		/// <summary>
		/// Only sets isPlaying and prints the clip's name, where Unity plays the sound;
		/// PlayClipAtPoint below also only prints, where Unity makes a temporary object to play it.
		/// </summary>
		public void Play() { isPlaying = true; Console.WriteLine("sound: " + clip.name); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound: " + clip.name); }
	}

	public static class GUI
	{
		static readonly Stack<N.Vector2> groups = new();
		public static GUISkin skin;
		static N.Vector2 Offset => groups.Count == 0 ? N.Vector2.Zero : groups.Peek();
		public static void BeginGroup(Rect position) { groups.Push(Offset + new N.Vector2(position.x, position.y)); }
		public static void EndGroup() { groups.Pop(); }
		public static void Box(Rect position, string text) { }
		public static void Label(Rect position, Texture image) { }
		/// <summary>
		/// Prints the text instead of drawing it; the image Label and Box draw nothing.
		/// </summary>
		public static void Label(Rect position, string text) { Console.WriteLine(text); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if(Engine.click is not N.Vector2 c) return false;
			N.Vector2 p = c - Offset - new N.Vector2(position.x, position.y);
			return p.X >= 0 && p.X < position.width && p.Y >= 0 && p.Y < position.height;
		}
	}

	// The host's side: plays frames, clicks, and clears the engine's state for a new run.
	public static class Engine
	{
		internal static N.Vector2? click;

		public static void Click(float x, float y) { click = new N.Vector2(x, y); }

		// Update, then OnGUI, on each enabled behaviour of each live object; a click lasts one frame.
		public static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Call("Update");
			Call("OnGUI");
			click = null;
		}

		/// <summary>
		/// GetMethod finds only public methods, so unlike Unity a private Update or OnGUI is never
		/// called; OnGUI also runs once a frame here, where Unity may call it several times a frame
		/// for layout and events.
		/// </summary>
		static void Call(string message)
		{
			foreach(GameObject g in GameObject.live.ToList())
				foreach(Behaviour b in g.components.OfType<Behaviour>().ToList())
					if(b.enabled && GameObject.live.Contains(g))
						b.GetType().GetMethod(message)?.Invoke(b, null);
		}

		public static void Reset()
		{
			GameObject.live.Clear();
			Input.keys.Clear();
			Input.axes.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
			Application.quitRequested = false;
		}
	}
}
