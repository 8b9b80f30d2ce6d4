// Stand-in for the Unity engine (not Unity itself): the scene and its frame step, the entry that
// the start and the tests use in place of Unity's player.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> live = new List<GameObject>();
		public static bool quitting;
		internal static int pending = -1;
		static Action[] levels;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		// Keeps the level builders, by index, and builds level 0.
		public static void Load(params Action[] builders)
		{
			levels = builders;
			Build(0);
		}

		static void Build(int level)
		{
			live.Clear();
			touching.Clear();
			pending = -1;
			levels[level]();
		}

		// One frame: Start on new objects, FixedUpdate, physics and triggers, Update, then the
		// destroyed objects leave and a level asked for is built.
		public static void Step()
		{
			List<GameObject> scene = new List<GameObject>(live);
			foreach (GameObject g in scene)
				if (!g.started)
				{
					g.started = true;
					Send(g, "Start");
				}
			foreach (GameObject g in scene)
				Send(g, "FixedUpdate");
			foreach (GameObject g in scene)
			{
				Rigidbody2D body = g.GetComponent<Rigidbody2D>();
				if (body != null && !g.destroyed)
					body.Fall();
			}
			Collide(scene);
			foreach (GameObject g in scene)
				Send(g, "Update");
			live.RemoveAll(g => g.destroyed);
			Input.keyDown = null;
			if (pending >= 0)
				Build(pending);
		}

		// Each pair of colliders that begins to overlap in x and y gets OnTriggerEnter2D, both ways.
		static void Collide(List<GameObject> scene)
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject g in scene)
			{
				Collider2D collider = g.GetComponent<Collider2D>();
				if (!g.destroyed && collider != null)
					colliders.Add(collider);
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 p = a.transform.position, q = b.transform.position;
					float reach = a.radius + b.radius;
					if (Math.Abs(p.x - q.x) >= reach || Math.Abs(p.y - q.y) >= reach)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Send(a.gameObject, "OnTriggerEnter2D", b);
					Send(b.gameObject, "OnTriggerEnter2D", a);
				}
			touching = now;
		}

		// Calls the named method, private as in src/, on each script of a live object.
		static void Send(GameObject g, string message, params object[] args)
		{
			foreach (Component part in g.components.ToArray())
			{
				if (g.destroyed)
					return;
				MethodInfo method = part is MonoBehaviour ? part.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
				if (method != null)
					method.Invoke(part, args);
			}
		}
	}
}
