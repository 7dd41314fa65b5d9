// Stand-in for the Unity engine (UnityEngine), which cannot be had here: only the members that the
// game's scripts and the console host call. The scene is one list of GameObjects; the host in
// example/ sends the frame messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		/// <summary>
		/// Destroys at once here; Unity waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
			else if (obj is GameObject gameObject)
			{
				gameObject.transform.parent = null;
				Kill(gameObject);
			}
		}

		static void Kill(GameObject gameObject)
		{
			gameObject.destroyed = true;
			GameObject.scene.Remove(gameObject);
			foreach (var component in gameObject.components)
				component.destroyed = true;
			foreach (Transform child in gameObject.transform)
				Kill(child.gameObject);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			var copy = Copy(original, copies);
			foreach (var component in copies.Values.OfType<Component>())
				for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(component) is Object value && copies.TryGetValue(value, out var counterpart))
							field.SetValue(component, counterpart);
			// Here the copy is always made active and gets Start at once; Unity keeps the
			// original's active state and calls Start just before the copy's first Update.
			copy.activeSelf = true;
			copy.transform.position = position;
			copy.Broadcast("Awake");
			copy.Broadcast("Start");
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			foreach (var component in original.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, copies).transform.parent = copy.transform;
			return copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T GetComponentInChildren<T>()
		{
			var found = GetComponent<T>();
			foreach (Transform child in transform)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// A message that no component answers is ignored here, whereas Unity's default SendMessage
		/// logs an error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray())
			{
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null && component)
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}

		internal void Broadcast(string methodName)
		{
			if (!activeInHierarchy)
				return;
			SendMessage(methodName);
			foreach (Transform child in transform)
				child.gameObject.Broadcast(methodName);
		}

		public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Position is only the parent's position plus the local offset; Unity also applies the
			// parents' rotation and scale.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform Find(string path)
		{
			var found = this;
			foreach (var childName in path.Split('/'))
				found = found?.children.Find(c => c.gameObject.name == childName);
			return found;
		}

		/// <summary>
		/// Returns the direction unchanged; Unity rotates it by the transform.
		/// </summary>
		public Vector3 TransformDirection(Vector3 direction) => direction;

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public Bounds bounds => new Bounds(transform.position + center, size);
	}

	public struct Bounds
	{
		public Vector3 min, max;

		public Bounds(Vector3 center, Vector3 size)
		{
			min = center - size / 2;
			max = center + size / 2;
		}

		public bool Contains(Vector3 point) => Overlap(min, max, point, point);

		public bool Intersects(Bounds other) => Overlap(min, max, other.min, other.max);

		static bool Overlap(Vector3 min, Vector3 max, Vector3 otherMin, Vector3 otherMax) => Enumerable.Range(0, 3).All(i => min[i] <= otherMax[i] && otherMin[i] <= max[i]);
	}

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true; Unity sets it back to false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Matrix4x4
	{
		Vector3 translation, scale;

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) => new Matrix4x4 { translation = position, scale = scale };

		public Vector3 MultiplyPoint(Vector3 point) => new Vector3(point.x * scale.x, point.y * scale.y, point.z * scale.z) + translation;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Event
	{
		public static Event current;
		public Vector2 mousePosition;
	}

	public static class GUI
	{
		/// <summary>
		/// Starts here as an all-zero matrix, which maps every point to the origin until it is set;
		/// Unity's GUI.matrix starts as the identity.
		/// </summary>
		public static Matrix4x4 matrix;

		/// <summary>
		/// Draws nothing and returns true for any current event whose mouse lies inside the
		/// transformed rectangle, where Unity needs a click.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			if (Event.current == null)
				return false;
			var mouse = Event.current.mousePosition;
			var from = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
			var to = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
			return from.x <= mouse.x && mouse.x <= to.x && from.y <= mouse.y && mouse.y <= to.y;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 s; Unity's value varies from frame to frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>
	/// Kept in memory only; Unity saves the values between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public class HideInInspector : Attribute { }

	public class UnityException : Exception { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct LayerMask
	{
		static List<string> names = new List<string>();
		int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };

		/// <summary>
		/// Each new name gets the next layer from 8 upward; Unity returns −1 for a name no layer
		/// has.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName))
				names.Add(layerName);
			return 8 + names.IndexOf(layerName);
		}
	}

	public static class Physics
	{
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var box in Object.FindObjectsOfType<BoxCollider>())
			{
				var bounds = box.bounds;
				if (!box.enabled || (layerMask & 1 << box.gameObject.layer) == 0 || bounds.Contains(start))
					continue;
				float enter = 0, exit = 1;
				for (int i = 0; i < 3; i++)
				{
					float step = end[i] - start[i];
					if (step == 0 && (start[i] < bounds.min[i] || start[i] > bounds.max[i]))
						exit = -1;
					else if (step != 0)
					{
						float a = (bounds.min[i] - start[i]) / step, b = (bounds.max[i] - start[i]) / step;
						enter = Math.Max(enter, Math.Min(a, b));
						exit = Math.Min(exit, Math.Max(a, b));
					}
				}
				if (enter <= exit && enter < nearest)
				{
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
