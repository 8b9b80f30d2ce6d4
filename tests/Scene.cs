using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh level 0 with no saved best, no input and the same random rolls.
public abstract class Scene
{
	protected Scene()
	{
		File.Delete(PlayerPrefs.file);
		UnityEngine.Random.seed = 1;
		Touch();
		Input.mouse[1] = false;
		AudioSource.played.Clear();
		Engine.Load(Level0.Build);
	}

	protected static crouch Hero { get { return GameObject.Find("hero").GetComponent<crouch>(); } }
	protected static GameObject BadBullet { get { return Hero.baddie.GetComponent<badshoot>().badbullet; } }

	protected static GameObject Spawn(GameObject prefab, float x, float y)
	{
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
	}

	protected static List<GameObject> All(string name)
	{
		return Engine.live.Where(g => g.name == name).ToList();
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	protected static FieldInfo Private(object script, string name)
	{
		return script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
	}

	protected static void Touch(params float[] xs)
	{
		Input.touches.Clear();
		foreach (float x in xs)
			Input.touches.Add(new Touch { position = new Vector2(x, 100) });
	}

	protected static void Steps(int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Step();
	}

	// Steps until done holds, at most bound frames, and gives the frames it took.
	protected static int Until(Func<bool> done, int bound)
	{
		int frames = 0;
		while (!done())
		{
			Assert.True(frames++ < bound, "not within " + bound + " frames");
			Engine.Step();
		}
		return frames;
	}

	// The sprites that an object shows over the frames, each change once.
	protected static List<string> Sprites(GameObject g, int frames)
	{
		List<string> shown = new List<string>();
		for (int i = 0; i < frames; i++)
		{
			Engine.Step();
			string name = g.GetComponent<SpriteRenderer>().sprite.name;
			if (shown.Count == 0 || shown[shown.Count - 1] != name)
				shown.Add(name);
		}
		return shown;
	}
}
