/*
 * Resets the game's static state before each test and offers helpers that load scenes, step Engine
 * frames, find objects by name and send Unity messages directly. The first constructor records
 * every non-constant, non-readonly static field of three game assemblies. Each constructor, which
 * xUnit runs once per test, writes those values back and only then calls Scenes.Register, so
 * registration starts from reset statics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cyvizo.Util.Messagin;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using elvin.characters.elvin;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh world: every static of the game, the stand-ins and the start back to its
// first value (a new one where it was made with new); then it plays the scenes that example/ builds, as the host does.
public abstract class Host {
	/// <summary>
	/// Filled only once, so every test resets to the values found before the first test ran, not to
	/// where the previous test ended.
	/// </summary>
	static Dictionary<FieldInfo, object> first;

	protected Host () {
		if (first == null) {
			first = new Dictionary<FieldInfo, object>();
			foreach (Assembly a in new[] { typeof(GameManager).Assembly, typeof(Engine).Assembly, typeof(Scenes).Assembly })
				foreach (Type t in a.GetTypes().Where(t => !t.IsGenericTypeDefinition && !t.Name.Contains("<")))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) first[f] = f.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> field in first) {
			Type t = field.Value == null ? null : field.Value.GetType();
			// A class value with a parameterless constructor gets a new instance, e.g. an empty
			// List. Strings, arrays, value types and null are written back exactly as recorded.
			bool fresh = t != null && t.IsClass && !t.IsArray && t.GetConstructor(Type.EmptyTypes) != null;
			field.Key.SetValue(null, fresh ? Activator.CreateInstance(t) : field.Value);
		}
		Scenes.Register();
	}

	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

	/// <summary>
	/// Takes the newest object of that name; with no match, LINQ's Last throws
	/// InvalidOperationException.
	/// </summary>
	protected static GameObject Obj (string name) { return Engine.Objects.Last(o => o.name == name); }

	protected static T Get<T> (string name) { return Obj(name).GetComponent<T>(); }

	protected static void Click (string name) { Get<Button>(name).onClick.Invoke(); }

	protected static void Boot (string scene = null) {
		SceneManager.LoadScene("Splash");
		Engine.Frame();
		if (scene != null) {
			SceneManager.LoadScene(scene);
			Engine.Frame();
		}
	}

	// The first level, past the tutorial.
	protected static Elvin Play () {
		Boot("Level000");
		Click("OKButton");
		Engine.Frame();
		return Get<Elvin>("Elvin");
	}

	protected static List<object> Heard<T> () {
		List<object> heard = new List<object>();
		MessageBus.Instance.Subscribe<T>(heard.Add);
		return heard;
	}

	protected static T Npc<T> (string name, float x) where T : Component {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, 0);
		o.AddComponent<Rigidbody2D>();
		Scenes.Add<Animator>("Sprite", o.transform);
		return o.AddComponent<T>();
	}

	protected static void Land (Elvin elvin, float y = 0) {
		elvin.transform.position = new Vector3(elvin.transform.position.x, y, 0);
		elvin.GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
	}

	protected static void Kill (Elvin elvin) {
		Obj("Water").SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		// Forty frames match J12_DeadlyThings, where PlayerDead arrives within 40 frames of a
		// water death, so it has been sent by the time Kill returns.
		Engine.Frames(40);
	}

	protected static int Played (string clip) {
		return Get<AudioSource>("SoundFX").played.Count(c => c.name == clip);
	}
}
