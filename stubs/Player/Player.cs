// Stand-in for the Unity player: it builds the scenes Preloader and Game and the prefabs, sprites and sounds
// that the scripts load (blank placeholders), starts Preloader, steps frames and reads typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player {
	static readonly Type sr = typeof(SpriteRenderer), an = typeof(Animator);

	public static void Main() {
		Start();
		for (string line; (line = Console.ReadLine()) != null && Run(line);) {
		}
	}

	static Dictionary<FieldInfo, object> loaded;

	// a fresh start, as a new process of the game: statics as loaded, the assets registered, scene Preloader
	public static void Start() {
		// Start takes this snapshot only once, so a later Start puts back the first values of
		// strings, delegates, value types and nulls, but gives every other static a new object
		// made by the parameterless constructor of its type. That new object is empty, so a static
		// whose initializer filled in a collection or set fields comes back without them, unlike a
		// fresh process.
		loaded ??= typeof(Game).Assembly.GetTypes().Concat(typeof(World).Assembly.GetTypes()).Where(t => !t.Name.Contains('<'))
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (var f in loaded)
			f.Key.SetValue(null, f.Value == null || f.Value is string || f.Value is Delegate || f.Key.FieldType.IsValueType ? f.Value : Activator.CreateInstance(f.Value.GetType()));
		Assets();
		World.scenes["Preloader"] = () => {
			Camera();
			Obj("Preloader", null, 0, 0, typeof(Preloader));
		};
		World.scenes["Game"] = GameScene;
		SceneManager.LoadScene("Preloader");
	}

	public static bool Run(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault()) {
			case "wait":
				for (int n = int.Parse(w[1]); n > 0; n--) World.Step();
				break;
			case "tap":
				World.Tap(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
				break;
			case "look":
				foreach (var s in Look()) World.output(s);
				break;
			case "quit":
				return false;
			default:
				World.output("commands: wait N, tap X Y, look, quit");
				break;
		}
		return true;
	}

	// what a screen would show: sprites on screen (name, sprite where it differs, x, y, animation, fade, scale) and texts
	public static IEnumerable<string> Look() {
		foreach (var o in World.objects.Where(o => o.activeInHierarchy)) {
			var p = o.transform.position;
			var r = o.GetComponent<SpriteRenderer>();
			if (r != null && r.enabled && r.sprite != null && r.color.a > 0 && Math.Abs(p.x) < 9 && Math.Abs(p.y) < 5.5f) {
				var a = o.GetComponent<Animator>();
				yield return "sprite " + o.name + (!o.name.StartsWith(r.sprite.name) ? " " + r.sprite.name : "") + " " + Num(p.x) + " " + Num(p.y)
					+ (a != null && a.state != "" ? " " + a.state : "") + (r.color.a < 1 ? " alpha " + Num(r.color.a) : "")
					+ (o.transform.localScale.x != 1 ? " scale " + Num(o.transform.localScale.x) : "");
			}
			var t = o.GetComponent<Text>();
			if (t != null && t.text != "") yield return "text " + o.name + ": " + t.text;
		}
	}

	static string Num(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);

	static GameObject Obj(string name, GameObject parent, float x, float y, params Type[] types) {
		var o = new GameObject(name);
		if (parent != null) o.transform.SetParent(parent.transform, false);
		o.transform.localPosition = new Vector3(x, y, 0);
		foreach (var t in types) o.AddComponent(t);
		// Every object built here with a SpriteRenderer gets a blank Sprite named after the
		// object, while in Unity a newly added SpriteRenderer has no sprite until one is assigned;
		// that is why TextM clears its sprite again after creation.
		if (o.GetComponent<SpriteRenderer>() != null) o.GetComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		return o;
	}

	static void Button(string name, GameObject parent, float x, float y) {
		Obj(name, parent, x, y, sr, typeof(BoxCollider2D), typeof(ButtonMode)).GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
	}

	static void Prefab(string path, GameObject root, params string[] children) {
		foreach (var c in children) Obj(c, root, 0, 0, sr, an);
		Resources.Add(path, root);
	}

	static void Assets() {
		Prefab("main/obj/SFX", Obj("SFX", null, 0, 0, typeof(Sounds), typeof(AudioSource)));
		Prefab("main/obj/Music", Obj("Music", null, 0, 0, typeof(Music), typeof(AudioSource)));
		Prefab("main/obj/gameAds", Obj("gameAds", null, 0, 0, typeof(AdsGame), sr));
		Prefab("main/obj/serviceGoogle", Obj("serviceGoogle", null, 0, 0, typeof(GoogleS)));
		Prefab("main/obj/AnyText", Obj("AnyText", null, 0, 0, typeof(RectTransform), typeof(Text)));
		var table = Obj("EndTable", null, 0, 0, typeof(ButtonTable));
		Obj("tab1", table, 0, 1.5f, sr);
		Obj("newrecord", table, 0, 3, sr);
		Button("play_bt", table, -1.5f, 0);
		Button("records_bt", table, 1.5f, 0);
		Prefab("obj/EndTable", table);
		Prefab("obj/Hero", Obj("Hero", null, 0, 0, typeof(Hero), sr, an), "Hero2", "Poop1", "Poop2", "Poop3", "PoopThrow");
		Prefab("obj/Cow", Obj("Cow", null, 20, -1.9f, typeof(Cow)), "cowBody", "cowTail", "cowTailRun", "cowTailUp");
		var mate = Obj("Mate", null, 0, -1.9f, typeof(Mate), sr);
		Obj("Mate2", mate, 0, 0, sr);
		Obj("Wheel", mate, 0, -0.5f, sr);
		Prefab("obj/Mate", mate, "PoopStop", "MateStand", "MatePoop", "MatePoop2", "MatePoop3");
		Prefab("obj/CowEat", Obj("CowEat", null, 4, -1.9f, sr));
		Prefab("obj/CowSee", Obj("CowSee", null, 4, -1.9f, sr));
		foreach (var n in new[] { "Poop", "Poop2", "Poop3" }) Prefab("obj/" + n, Obj(n, null, 0, 0, typeof(Poop), sr, an), "fly");
		var text = Obj("TextM", null, 0, 0, typeof(TextMove), sr);
		text.GetComponent<SpriteRenderer>().sprite = null;
		Prefab("obj/TextM", text);
		Prefab("obj/Tutorial", Obj("Tutorial", null, 0, 2, typeof(Tutorial), sr));
		var rate = Obj("RateGame", null, 0, 0, typeof(RateGame), sr);
		Button("rate_bt", rate, -1.5f, -1.5f);
		Button("later_bt", rate, 1.5f, -1.5f);
		Prefab("obj/RateGame", rate);
		for (int i = 1; i <= 3; i++) Resources.Add("sprites/atlas/atlas_game", new Sprite { name = "typeText" + i });
		foreach (var n in "click fail gameover go matego overload poop poopdrop throw to_shovel yeah".Split(' ')) Resources.Add("sounds/sfx/" + n, new AudioClip { name = n });
		foreach (var n in new[] { "musicNature", "musicGame" }) Resources.Add("sounds/music/" + n, new AudioClip { name = n });
	}

	static void Camera() {
		Obj("Main Camera", null, 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
	}

	static void GameScene() {
		Camera();
		var game = Obj("mainS", null, 0, 0, typeof(Game)).GetComponent<Game>();
		game.bg1_1 = Obj("bg1_1", null, 0, -4.105f, sr);
		game.bg1_2 = Obj("bg1_2", null, 22.4f, -4.105f, sr);
		game.bg2_1 = Obj("bg2_1", null, 0, -0.458f, sr);
		game.bg2_2 = Obj("bg2_2", null, 35.787f, -0.458f, sr);
		game.bg3_1 = Obj("bg3_1", null, 0, 0.15f, sr);
		game.bg3_2 = Obj("bg3_2", null, 24.17f, 0.15f, sr);
		game.gameName = Obj("gameName", null, 0, 2.5f, sr);
		var ui = Obj("PoopUI", null, 0, 0, typeof(PoopUI)).GetComponent<PoopUI>();
		ui.p1 = Obj("p1", ui.gameObject, 0, 0, sr);
		ui.p2 = Obj("p2", ui.gameObject, 0, 0, sr);
		ui.p3 = Obj("p3", ui.gameObject, 0, 0, sr);
		ui.p4 = Obj("p4", ui.gameObject, 0, 0, sr);
		ui.p5 = Obj("p5", ui.gameObject, 0, 0, sr);
		var canvas = Obj("Canvas", null, 0, 0, typeof(RectTransform));
		foreach (var n in new[] { "scoreText", "grammTx", "scoreTable", "bestScore" }) Obj(n, canvas, 0, 0, typeof(RectTransform), typeof(Text));
		Obj("Menu", null, 0, 0, typeof(Menu));
	}
}
