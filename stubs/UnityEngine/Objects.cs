// Stand-in for the Unity engine's objects and components: no rendering, no physics simulation.
// Members marked "host" are there for the example, which plays the engine's part.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public bool destroyed; // host: set when its scene is unloaded

		static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : (object)a == b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new List<GameObject>(); // host: the loaded scene
		public List<Component> components = new List<Component>(); // host
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			c.Message("Awake");
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		// host: calls the message method of that name, if this component has one
		public void Message(string name, params object[] args) =>
			GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class MonoBehaviour : Component
	{
		public bool started; // host
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
	}

	public class Collider2D : Component
	{
		public Bounds bounds;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public Collision2D(Collider2D c) { collider = c; } // host
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class Renderer : Component
	{
		public Bounds bounds;
	}

	// Orthographic, looking along +z from its position.
	public class Camera : Component
	{
		public float orthographicSize = 5, aspect = 1, nearClipPlane = 0.3f, farClipPlane = 1000;
	}

	public class GUIText : Component
	{
		public string text = "";
		public int fontSize;
	}

	public class Animator : Component
	{
		public void SetBool(string name, bool value) {}
	}

	public class AudioClip : Object {}

	public class AudioSource : Component
	{
		public bool mute;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => System.Console.WriteLine("play " + clip.name);
	}
}
