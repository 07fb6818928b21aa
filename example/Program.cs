// The start: does Unity's part for the game's scripts (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		Open(args.Length > 0 ? args[0] : "game");
		Print();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Do(line);
			Print();
		}
	}

	public static void Open (string scene) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		GameObject.all.Clear();
		GameObject cam = Make("Main Camera", 0, null, typeof(Camera), scene == "game" ? typeof(Game) : typeof(Settings));
		cam.tag = "MainCamera";
		if (scene == "game") {
			GameObject ground = Make("ground", -1, null, typeof(Collider2D));
			ground.layer = 8;
			ground.collider2D.size = new Vector3(40, 1, 0);
			Body("Ball", 0.5f, Make("Back", 0, null).transform, typeof(Ball)).rigidbody2D.gravityScale = 0;
			Body("character", 1.5f, null, typeof(Character)).tag = "Player";
			Body("bot", 1.5f, null, typeof(BotController)).tag = "Player";
			Make("Pointer", 0, null, typeof(SpriteRenderer), typeof(MSprite));
			Make("eventLabel,scoreLabel", 0, null, typeof(TextMesh), typeof(MLabel));
			Make("HitSnd,PointSnd", 0, null, typeof(AudioSource), typeof(MSound));
		} else {
			Transform panel = Make("Panel", 0, null, typeof(SpriteRenderer), typeof(MUIComponent)).transform;
			Make("SoundBtn,MusicBtn,BackBtn", 0, panel, typeof(SpriteRenderer), typeof(Collider2D), typeof(MButton));
			Make("kitty_left,kitty_right,side_left,side_right", 0, panel, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(MButton));
			Make("MusicSlider,SoundSlider", 0, panel, typeof(SpriteRenderer), typeof(Collider2D), typeof(MSlider));
			Make("side,kitty,Label", 0, panel, typeof(SpriteRenderer), typeof(TextMesh), typeof(MLabel));
			Make("UpSnd,DownSnd", 0, null, typeof(AudioSource), typeof(MSound));
		}
		Make("Music", 0, null, typeof(AudioSource), typeof(MMusic));
		Send("Awake");
		Send("Start");
	}

	static GameObject Make (string names, float y, Transform parent, params Type[] types) {
		GameObject o = null;
		foreach (string name in names.Split(',')) {
			o = new GameObject(name);
			o.transform.parent = parent;
			o.transform.localPosition = new Vector3(0, y, 0);
			foreach (Type type in types) {
				o.AddComponent(type);
			}
		}
		return o;
	}

	// A kitty or the ball, with a groundCheck child at its feet.
	static GameObject Body (string name, float size, Transform parent, Type script) {
		GameObject o = Make(name, 0, parent, typeof(Rigidbody2D), typeof(Collider2D), typeof(Animator), typeof(SpriteRenderer), typeof(MSprite));
		o.collider2D.size = o.renderer.size = new Vector3(size, size, 0);
		Component behaviour = o.AddComponent(script);
		script.GetField("groundCheck").SetValue(behaviour, Make("groundCheck", -size / 2, o.transform).transform);
		script.GetField("whatIsGround").SetValue(behaviour, new LayerMask { value = 1 << 8 });
		return o;
	}

	static void Send (string message) {
		foreach (GameObject o in GameObject.all.ToArray()) {
			o.SendMessage(message);
		}
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Send("FixedUpdate");
			Send("Update");
			Send("LateUpdate");
			Input.down.Clear();
		}
	}

	public static void Do (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>()) {
			source.isPlaying = false;
		}
		if (w.Length < 2) return;
		GameObject o = GameObject.Find(w[1]);
		switch (w[0]) {
		case "frames": Frames(int.Parse(w[1])); break;
		case "click": o.SendMessage("OnMouseDown"); o.SendMessage("OnMouseUpAsButton"); break;
		case "drag": Input.mousePosition = new Vector3(float.Parse(w[2]), 0, 0); o.SendMessage("OnMouseDrag"); break;
		case "key": case "button": Input.down.Add(w[0] == "key" ? Enum.Parse<KeyCode>(w[1]) : w[1]); Frames(1); break;
		case "axis": Input.axes[w[1]] = float.Parse(w[2]); break;
		case "touch": GameObject.Find("/Back/Ball").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = o }); break;
		case "place":
			o.transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), 0);
			if (w.Length > 5) o.rigidbody2D.velocity = new Vector2(float.Parse(w[4]), float.Parse(w[5]));
			break;
		case "resize": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); Frames(1); break;
		case "open": Open(w[1]); break;
		}
	}


	static void Print () {
		foreach (GameObject o in GameObject.all) {
			Vector3 p = o.transform.position;
			MLabel label = o.GetComponent<MLabel>();
			Rigidbody2D body = o.rigidbody2D;
			MSlider slider = o.GetComponent<MSlider>();
			MButton button = o.GetComponent<MButton>();
			AudioSource sound = o.GetComponent<AudioSource>();
			string state = label ? $"\"{label.text}\" padding {label.aligmentPadding.y:0.00}"
				: body ? $"at {p.x:0.00} {p.y:0.00} velocity {body.velocity.x:0.00} {body.velocity.y:0.00} gravity {body.gravityScale:0.00} faces " + (o.transform.localScale.x < 0 ? "right" : "left")
				: o.GetComponent<MSprite>() ? $"at {p.x:0.00} {p.y:0.00} on {o.renderer.sortingLayerName}"
				: slider ? $"{slider.value:0.00}"
				: button ? $"alpha {button.alpha:0.00}"
				: sound && sound.isPlaying ? $"plays at {sound.volume:0.00}" : null;
			if (state != null) Console.WriteLine(o.name + " " + state);
		}
		Console.WriteLine("level " + Application.loadedLevelName + "\n");
	}
}
