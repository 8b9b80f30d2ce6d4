using System.Reflection;
using UnityEngine;

// Level 0, the scene that Unity would load first, built in code: the two texts, the hero and the
// prefabs that the scripts spawn. Every sprite and clip is a blank placeholder named after its field.
public static class Level0
{
	public static void Build()
	{
		new GameObject("Score").AddComponent<TextMesh>();
		new GameObject("Record").AddComponent<TextMesh>();

		GameObject hero = new GameObject("hero");
		hero.transform.position = new Vector3(-6.665127f, 0, 0.4084262f);
		hero.AddComponent<SpriteRenderer>();
		hero.AddComponent<AudioSource>();
		hero.AddComponent<Collider2D>();
		// Build runs inside Engine.Load before any Step, so these fields are set before the first
		// Step sends Start.
		crouch script = Art(hero.AddComponent<crouch>());

		script.bullet = Prefab("bullet", "Untagged", 0.1f);
		script.bullet.AddComponent<fly>();

		script.baddie = Prefab("baddie", "baddie", 0.5f);
		script.baddie.AddComponent<SpriteRenderer>();
		script.baddie.AddComponent<AudioSource>();
		badshoot baddie = Art(script.baddie.AddComponent<badshoot>());
		baddie.badbullet = Prefab("badbullet", "badbullet", 0.1f);
		baddie.badbullet.AddComponent<badfly>();

		script.clothes = Prefab("clothes", "Untagged", 0.5f);
		script.clothes.AddComponent<SpriteRenderer>();
		Art(script.clothes.AddComponent<clothes>());

		script.carepackage = Prefab("carepackage", "carepackage", 0.3f);
		// The body is what makes the package fall, because each Step calls Fall on every live
		// object that holds a Rigidbody2D.
		script.carepackage.AddComponent<Rigidbody2D>();
		script.carepackage.AddComponent<carepackage>();

		script.tree = Plain("tree");
		script.bush = Plain("bush");
		script.mess = Plain("mess");
		script.ground = Plain("ground");
		script.crate = Plain("crate");
		script.corpse = Plain("corpse");
		script.bloke = Plain("bloke");
		script.record = Plain("record");
	}

	static GameObject Prefab(string name, string tag, float radius)
	{
		GameObject prefab = new GameObject(name, prefab: true);
		prefab.tag = tag;
		prefab.AddComponent<Collider2D>().radius = radius;
		return prefab;
	}

	static GameObject Plain(string name)
	{
		GameObject prefab = new GameObject(name, prefab: true);
		prefab.AddComponent<SpriteRenderer>();
		return prefab;
	}

	static T Art<T>(T script) where T : MonoBehaviour
	{
		// Only fields typed exactly Sprite or AudioClip are filled, so an array of either is left
		// alone.
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(Sprite))
				field.SetValue(script, new Sprite { name = field.Name });
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = field.Name });
		}
		return script;
	}
}
