using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, which the Unity engine plays in the game: builds the game scene with the game's
/// own scripts as the scene file would, steps frames, feeds the touch and the tilt, and sends the
/// trigger contacts that the engine's physics would. Then it plays one round.
/// </summary>
public static class Program {

	/// <summary>
	/// Thirty frames per second; Frames and Tap step the engine by this much each frame.
	/// </summary>
	public const float FrameTime = 1f / 30f;

	public static void BuildScene() {
		// Runs before any object is made, so a scene built a second time in one test starts from
		// the engine's reset state.
		Engine.Reset();
		Screen.width = 720;
		Screen.height = 1280;
		Application.loadedLevel = 2;

		// Tagged MainCamera so Camera.main finds it; Main and the tests reach Igra and Interfejs
		// through it.
		GameObject kamera = new GameObject("Main Camera") { tag = "MainCamera" };
		kamera.AddComponent<Camera>();
		kamera.AddComponent<Igra>();
		Interfejs intf = kamera.AddComponent<Interfejs>();
		kamera.AddComponent<ScreenSize>();
		kamera.AddComponent<BtnClick>();
		// AddComponent runs Awake at once, so these fields are set only after Interfejs has
		// already awoken.
		intf.score = Child(kamera, "Score").AddComponent<Text>();
		intf.meniKraj = Child(kamera, "MeniKraj");
		intf.poeniKraj = intf.meniKraj.AddComponent<Text>();
		// The end menu starts hidden; the tests expect it to appear only when a round ends.
		intf.meniKraj.SetActive(false);
		// Empty corner markers; the tests read where the scene's scripts place them.
		foreach (string ugao in new[] { "LevoGore", "LevoDole", "DesnoGore", "DesnoDole" })
			new GameObject(ugao);

		GameObject audio = new GameObject("AUDIO");
		Audio zvuk = audio.AddComponent<Audio>();
		// Every public AudioSource field of Audio gets a child of the same name, so a new sound
		// field needs no change here.
		foreach (FieldInfo izvor in typeof(Audio).GetFields()) {
			if (izvor.FieldType == typeof(AudioSource))
				izvor.SetValue(zvuk, Child(audio, izvor.Name).AddComponent<AudioSource>());
		}
		new GameObject("Ads").AddComponent<Ads>();
		new GameObject("CMS").AddComponent<ZenvirixCMS>();

		GameObject pet = new GameObject("Ljubimac");
		pet.transform.position = new Vector3(0f, 1f, 0f);
		pet.AddComponent<PetController>();
		pet.AddComponent<Rigidbody2D>();
		// All three colliders; the tests expect every one of them switched off when a round ends.
		pet.AddComponent<BoxCollider2D>();
		pet.AddComponent<CircleCollider2D>();
		pet.AddComponent<PolygonCollider2D>();
		GameObject model = Child(pet, "Pet");
		model.AddComponent<Animator>();
		model.AddComponent<petRun>();
		Child(model, "Mesh").AddComponent<Renderer>();
		GameObject jetpack = Child(model, "Jetpack");
		jetpack.AddComponent<Renderer>();
		foreach (string mlaz in new[] { "JET_L", "JET_D" }) {
			GameObject jet = Child(jetpack, mlaz);
			jet.AddComponent<ParticleSystem>();
			jet.AddComponent<JetPack>();
		}
		Child(Child(pet, "Particles"), "Trag").AddComponent<ParticleSystem>();
		GameObject puff = Child(pet, "Puff");
		puff.AddComponent<ParticleSystem>();
		puff.AddComponent<Renderer>();
		Item("Doskok", "Untagged", 0f, 1f).AddComponent<doskok>();

		GameObject tlo = new GameObject("Tlo") { tag = "ground" };
		// 10.24 wide, the full width between the screen edges at x -5.12 and 5.12.
		tlo.AddComponent<BoxCollider2D>().size = new Vector2(10.24f, 1f);
		Item("Kraj", "end", 0f, -3f);
		GameObject kamen = Item("Kamen", "Untagged", 3f, 0.5f);
		kamen.AddComponent<Rock>();
		// The crack sprites start hidden; each hit on the rock shows one.
		for (int i = 1; i <= 3; i++)
			Child(kamen, "pukotina_" + i).AddComponent<SpriteRenderer>().enabled = false;
		foreach (string voce in new[] { "Jabuka", "Kruska", "Sljiva", "Tresnja", "Breskva" })
			Item(voce, "item", -3f, 12f);
		Item("Otrov", "bad_item", 1f, 8f).AddComponent<BadItem>();
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		// The parent setter keeps the world position; zeroing the local one puts the child on its
		// parent.
		child.transform.localPosition = Vector3.zero;
		return child;
	}

	static GameObject Item(string name, string tag, float x, float y) {
		GameObject item = new GameObject(name) { tag = tag };
		item.transform.position = new Vector3(x, y, 0f);
		// Touch passes this collider as the contact, so every item needs one.
		item.AddComponent<CircleCollider2D>();
		return item;
	}

	/// <summary>Steps frames for that many seconds.</summary>
	public static void Frames(float seconds) {
		// Rounds to the nearest whole frame: 0.5 s gives 15 frames, 2.9 s gives 87, and under half
		// a frame gives none.
		for (int i = Mathf.FloorToInt(seconds / FrameTime + 0.5f); i > 0; i--)
			Engine.Frame(FrameTime);
	}

	/// <summary>A finger down for one frame, then up the next.</summary>
	public static void Tap() {
		// Press and release fall on separate frames, as a real touch would.
		Input.pressedThisFrame = true;
		Engine.Frame(FrameTime);
		Input.releasedThisFrame = true;
		Engine.Frame(FrameTime);
	}

	/// <summary>Sends a trigger contact with the other object's collider, as the engine's physics would.</summary>
	public static void Touch(string name, string contact, string other) {
		// Find skips inactive and destroyed objects, so touching a removed object throws a
		// NullReferenceException.
		GameObject.Find(name).SendMessage(contact, GameObject.Find(other).GetComponent<Collider2D>());
	}

	static void Main() {
		BuildScene();
		Igra igra = Camera.main.GetComponent<Igra>();
		Interfejs intf = Camera.main.GetComponent<Interfejs>();
		Rigidbody2D telo = GameObject.Find("Ljubimac").GetComponent<Rigidbody2D>();
		Frames(0.5f);
		// Staying on the ground makes this tap a ground jump; leaving it below makes the next tap
		// the air jump.
		Touch("Ljubimac", "OnTriggerStay2D", "Tlo");
		Tap();
		System.Console.WriteLine("Jump: vertical speed " + telo.velocity.y);
		Touch("Ljubimac", "OnTriggerExit2D", "Tlo");
		Frames(0.5f);
		Tap();
		System.Console.WriteLine("Double jump: vertical speed " + telo.velocity.y);
		Frames(0.5f);
		Touch("Ljubimac", "OnTriggerStay2D", "Tlo");
		Touch("Doskok", "OnTriggerEnter2D", "Tlo");
		// A held tilt steers every frame until it is set back to zero.
		Input.acceleration = new Vector3(0.5f, 0f, 0f);
		Frames(0.5f);
		System.Console.WriteLine("Tilt right: horizontal speed " + telo.velocity.x);
		Input.acceleration = new Vector3(-0.3f, 0f, 0f);
		Frames(0.5f);
		System.Console.WriteLine("Tilt left: horizontal speed " + telo.velocity.x);
		Input.acceleration = Vector3.zero;
		Touch("Ljubimac", "OnTriggerEnter2D", "Jabuka");
		Touch("Ljubimac", "OnTriggerEnter2D", "Kruska");
		System.Console.WriteLine("HUD score: " + intf.score.text);
		Touch("Kamen", "OnTriggerEnter2D", "Sljiva");
		Frames(1f);
		System.Console.WriteLine("Poison falling at y " + GameObject.Find("Otrov").transform.position.y);
		Touch("Ljubimac", "OnTriggerEnter2D", "Otrov");
		// The end menu appears three seconds after the poison.
		Frames(3f);
		System.Console.WriteLine("Round over: " + igra.bKraj + "; end menu shown: " + intf.meniKraj.activeSelf + ", points " + intf.poeniKraj.text);
		System.Console.WriteLine("Games played: " + Statistics.GetGamesPlayed());
		System.Console.WriteLine("Fruits collected: " + Statistics.GetFruitsCollected());
		System.Console.WriteLine("High score: " + Statistics.GetHighScore() + " in " + Statistics.GetFormatedHighScorePT() + " on " + Statistics.GetFormatedHighScoreDate());
		System.Console.WriteLine("Play time: " + Statistics.GetFormatedTimePlayed() + ", longest " + Statistics.GetFormatedLongestTimePlayed());
	}
}
