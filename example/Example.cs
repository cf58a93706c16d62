// Plays Unity's part, as no scene files are here: builds each scene's objects as its scene file would,
// passes each typed touch to the object touched and lets time pass, then prints what changed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Type = System.Type;

public static class Example {
	static readonly string[] scenes = { "Menu", "Spaghetti3", "Spaghetti4", "Spaghetti5" };
	// The objects of Transform fields that no line of the scripts shows start shown; the others hidden.
	static readonly string[] shown = { "Pan", "Stove", "onOff", "Soup", "dummy", "cChick", "knife", "tSauce" };
	static readonly string[] touchable = { "knife", "tSauce", "Mute", "Play", "Home", "Items Dummy", "Topping" };
	static readonly Dictionary<GameObject, string> seen = new ();

	public static void Main () {
		Load ("Menu");
		Report ();
		for (string line; (line = System.Console.ReadLine ()) != null;) {
			Command (line);
			Report ();
		}
	}

	public static void Load (string scene) {
		Application.scenes = scenes;
		Application.build = Build;
		Application.LoadLevel (scene);
	}

	// "OBJECT: HANDLER", "OBJECT: HANDLER X Y", "OBJECT: HANDLER WORD" or "wait SECONDS".
	public static void Command (string line) {
		if (line.StartsWith ("wait ")) {
			Time.Pass (float.Parse (line.Substring (5)));
			return;
		}
		int colon = line.IndexOf (": ");
		string name = line.Substring (0, colon);
		string[] words = line.Substring (colon + 2).Split (' ');
		GameObject obj = Find (name);
		if (obj == null || !obj.activeSelf || !obj.GetComponent<Collider2D> ().enabled) {
			System.Console.WriteLine (name + " takes no touch");
			return;
		}
		if (words.Length == 3)
			Input.mousePosition = new Vector3 (float.Parse (words [1]), float.Parse (words [2]), 0);
		// The object's own script where that has the handler, else the scene's script that has it.
		var (script, handler) = obj.GetComponents<MonoBehaviour> ().Concat (Object.FindObjectsOfType<MonoBehaviour> (false))
			.Select (s => (s, s.GetType ().GetMethod (words [0]))).First (found => found.Item2 != null);
		var param = handler.GetParameters ();
		handler.Invoke (script, param.Length == 0 ? null
			: new [] { param [0].ParameterType == typeof (string) ? words [1] : (object) obj.GetComponent<Collider2D> () });
	}

	public static GameObject Find (string name) => Objects ().FirstOrDefault (g => g.name == name);

	static List<GameObject> Objects () => Object.FindObjectsOfType<Transform> (true).Select (t => t.gameObject).ToList ();

	static void Build (string scene) {
		System.Console.WriteLine ("scene " + scene);
		// The objects kept from the last scene are printed again; the dropped ones are not gone.
		var kept = Objects ();
		foreach (var obj in seen.Keys.ToList ())
			if (kept.Contains (obj))
				seen [obj] = null;
			else
				seen.Remove (obj);
		if (scene == "Menu") {
			Make ("Play", typeof (SwitchScene));
			return;
		}
		GameObject music = Make ("Music", typeof (AudioSource), typeof (bgMusic));
		music.tag = "BG";
		music.GetComponent<AudioSource> ().Play ();
		Make ("Mute", typeof (Image), typeof (bgMute));
		Make ("Camera", typeof (Camera)).tag = "Parti";
		if (scene == "Spaghetti3")
			Make ("Spaghetticut", typeof (Spaghetticut));
		else if (scene == "Spaghetti4")
			Make ("Spaghetticook", typeof (Spaghetticook)).GetComponent<Spaghetticook> ().next.gameObject.AddComponent<SwitchScene> ();
		else {
			Make ("Items Dummy", typeof (SwipeObject));
			Make ("Topping", typeof (SwipeObject));
			Make ("Home", typeof (SwitchScene));
		}
	}

	static GameObject Make (string name, params Type[] parts) {
		var obj = new GameObject (name);
		obj.AddComponent<SpriteRenderer> ();
		obj.AddComponent<Collider2D> ().enabled = touchable.Contains (name);
		foreach (var type in parts)
			if (obj.AddComponent (type) is MonoBehaviour script)
				SetFields (script);
		return obj;
	}

	// Each public field gets an object of its own named after it; an array gets 15.
	static void SetFields (MonoBehaviour script) {
		foreach (var field in script.GetType ().GetFields ()) {
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType () : field.FieldType;
			if (!typeof (Object).IsAssignableFrom (type))
				continue;
			if (!field.FieldType.IsArray) {
				field.SetValue (script, Part (field.Name, type, 0));
				continue;
			}
			var items = System.Array.CreateInstance (type, 15);
			for (int i = 0; i < items.Length; i++)
				items.SetValue (Part (field.Name + i, type, i), i);
			field.SetValue (script, items);
		}
	}

	static object Part (string name, Type type, int index) {
		if (type == typeof (Sprite))
			return new Sprite { name = name, rect = new Rect (100 + 10 * index, 50 + 10 * index) };
		if (type == typeof (Transform)) {
			var obj = Make (name);
			obj.SetActive (shown.Contains (name));
			return obj.transform;
		}
		if (type == typeof (GameObject))
			return Make (name, typeof (AudioSource));
		return Make (name, type).GetComponents<Component> ().Last ();
	}

	static string State (GameObject obj) {
		var state = new List<string> { obj.activeSelf ? "shown" : "hidden" };
		if (obj.GetComponent<Collider2D> ()?.enabled == true)
			state.Add ("takes touches");
		state.Add ($"at {obj.transform.position}, scale {obj.transform.localScale}");
		var renderer = obj.GetComponent<SpriteRenderer> ();
		var sprite = obj.GetComponent<Image> ()?.sprite ?? renderer?.sprite;
		if (sprite != null)
			state.Add ($"sprite {sprite.name} size {renderer.size}");
		var particles = obj.GetComponent<ParticleSystem> ();
		if (particles != null)
			state.Add (particles.isPlaying && particles.enableEmission ? "particles emitting" : "emission stopped");
		var sound = obj.GetComponent<AudioSource> ();
		if (sound != null)
			state.Add ((sound.isPlaying ? "playing" : "silent") + (sound.mute ? ", muted" : ""));
		var animator = obj.GetComponent<Animator> ();
		if (animator?.state != null)
			state.Add ("animation " + animator.state);
		return string.Join (", ", state);
	}

	// One line for each object whose state changed since the last report.
	static void Report () {
		var now = Objects ();
		foreach (var gone in seen.Keys.Except (now).ToList ()) {
			System.Console.WriteLine (gone.name + ": gone");
			seen.Remove (gone);
		}
		foreach (var obj in now) {
			string state = State (obj);
			if (seen.GetValueOrDefault (obj) != state)
				System.Console.WriteLine ($"{obj.name}: {seen [obj] = state}");
		}
	}
}
