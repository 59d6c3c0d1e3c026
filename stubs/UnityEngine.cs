// A plain stand-in for the Unity engine: only the members that src/ and example/ call, with vector
// and rotation math handed on to System.Numerics.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public static implicit operator bool (Object obj) => obj != null && !obj.destroyed;

		/// <summary>
		/// Unlike Unity, which copies the original with its components and values, this stub makes
		/// a new empty object that has only the name plus "(Clone)".
		/// </summary>
		public static Object Instantiate (Object original) => new GameObject (original.name + "(Clone)");

		/// <summary>
		/// Marks the object dead at once, while Unity delays destruction to the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) => obj.destroyed = true;
	}

	public class GameObject : Object
	{
		static readonly List<GameObject> scene = new ();
		internal readonly List<Component> components = new ();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		/// <summary>
		/// Unity finds only active objects, but this stub also returns inactive ones.
		/// </summary>
		public static GameObject Find (string name) => scene.FindLast (obj => obj.name == name && obj);

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		// Calls the method on each script of a living object, as the engine calls Start and Update.
		public void SendMessage (string methodName, object value = null)
		{
			if (!this)
				return;
			foreach (var component in components)
				component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke (component, value == null ? null : new [] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T[] GetComponentsInChildren<T> () => gameObject.components.OfType<T> ()
			.Concat (transform.children.SelectMany (child => child.GetComponentsInChildren<T> ())).ToArray ();
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new ();
		public Vector3 position;
		public Quaternion rotation = Quaternion.Identity;
		public Vector3 forward => Vector3.Transform (Vector3.UnitZ, rotation);

		public void SetParent (Transform parent) => parent.children.Add (this);

		// Turns forward (+Z) toward the target, with +Y up.
		public void LookAt (Transform target) => rotation = Quaternion.CreateFromRotationMatrix (
			System.Numerics.Matrix4x4.CreateWorld (default, position - target.position, Vector3.UnitY));
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision { }

	public class Animator : Component
	{
		readonly Dictionary<string, bool> flags = new ();

		public void SetBool (string name, bool value) => flags [name] = value;

		public bool GetBool (string name) => flags.GetValueOrDefault (name);
	}

	public class RequireComponent : System.Attribute
	{
		public RequireComponent (System.Type type) { }
	}

	public record struct Color (float r, float g, float b, float a = 1);

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message) => System.Console.WriteLine (message);
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Only records the index, whereas Unity loads the scene.
		/// </summary>
		public static void LoadLevel (int index) => loadedLevel = index;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new ();

		public static int GetInt (string key, int defaultValue = 0) => ints.GetValueOrDefault (key, defaultValue);

		public static void SetInt (string key, int value) => ints [key] = value;

		public static void DeleteAll () => ints.Clear ();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component { }

	public class Image : Component
	{
		public Color color;
	}
}
