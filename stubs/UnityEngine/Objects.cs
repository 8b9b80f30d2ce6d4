// Stand-in for the Unity engine (not Unity itself): the objects and components that src/ calls,
// written from those callers alone.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A live copy of a prefab: its tag and components, public fields copied, while each
		// component is made anew so that a script's own field initializers run again.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name + "(Clone)");
			copy.tag = prefab.tag;
			copy.transform.position = position;
			foreach (Component part in prefab.components)
			{
				if (part is Transform)
					continue;
				Component made = (Component)Activator.CreateInstance(part.GetType());
				foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					field.SetValue(made, field.GetValue(part));
				made.gameObject = copy;
				copy.components.Add(made);
			}
			return copy;
		}

		// The object leaves the scene at the end of the frame and gets no more calls.
		public static void Destroy(Object obj)
		{
			((GameObject)obj).destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		internal bool started;
		internal bool destroyed;

		// A prefab is kept aside for Instantiate and is never live; any other object joins the scene.
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (!prefab)
				Engine.live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component part in components)
				if (part is T)
					return (T)part;
			return null;
		}

		public static GameObject Find(string name)
		{
			return Engine.live.Find(g => g.name == name && !g.destroyed);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component
	{
		public Vector3 position;

		public void Translate(Vector3 translation)
		{
			position.x += translation.x;
			position.y += translation.y;
			position.z += translation.z;
		}
	}

	public class Sprite : Object {}
	public class AudioClip : Object {}

	public class Material
	{
		public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color color)
		{
			colors[name] = color;
		}
	}

	public class Renderer : Component
	{
		Material own;
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		// The clips played, by name, for the start and the tests to read.
		public static readonly List<string> played = new List<string>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip.name);
		}
	}

	// A plain radius: two colliders touch while they are that close in both x and y.
	public class Collider2D : Component
	{
		public float radius = 0.5f;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool asleep;

		public void AddForce(Vector2 force)
		{
			asleep = false;
			velocity.x += force.x * Time.deltaTime;
			velocity.y += force.y * Time.deltaTime;
		}

		public void Sleep()
		{
			asleep = true;
			velocity = new Vector2(0, 0);
		}

		// One physics step: gravity, then the move.
		internal void Fall()
		{
			if (asleep)
				return;
			velocity.y -= 9.81f * Time.deltaTime;
			transform.Translate(velocity * Time.deltaTime);
		}
	}
}
