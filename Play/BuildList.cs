// Play: the build list and the scene builders. Each builder makes the objects that a scene holds,
// with the names, tags and values that the scripts look up; the game's logic stays in the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class BuildList
{
	/// <summary>A new run: the build list registered and the scene (name or index) loaded.</summary>
	public static void Start(string scene)
	{
		// Emptying the engine first matters because Register appends: a second Start in one
		// process would otherwise put these scenes after the old ones and shift every index.
		Engine.Reset();
		Screen.resolutions = new[] { (640, 480), (800, 600), (1024, 768), (1280, 720), (1920, 1080) }
			.Select(r => new Resolution { width = r.Item1, height = r.Item2 }).ToArray();
		// Registration order fixes the scene numbers: CenaSplash is 0, CenaMenu 1 and so on to
		// CenaMenuCursor 9, so Start("0") opens the splash and moving a line renumbers every scene
		// after it.
		Engine.Register("CenaSplash", Splash);
		Engine.Register("CenaMenu", Menu);
		Engine.Register("CenaOpcoes", Options);
		Engine.Register("Cena00", Cena00);
		Engine.Register("CenaCreditos", Credits);
		Engine.Register("CenaControles", () => Obj("Controls").AddComponent<ControlsScene>());
		Engine.Register("CenaTutorial", Tutorial);
		// Builds Tutorial1 to Tutorial4 under a Tutorial object, with only Tutorial1 showing, and
		// stores them in the script's Imagens.
		Engine.Register("CenaTutorialVita", () => Pages<VitaTutorialScript>("Tutorial", 4, (script, pages) => script.Imagens = pages));
		Engine.Register("CenaMenuVita", MenuVita);
		Engine.Register("CenaMenuCursor", MenuCursor);
		// A scene argument that parses as an integer, such as "3" for Cena00, loads by index; any
		// other text is looked up by name.
		if (int.TryParse(scene, out int index)) Engine.Load(index); else Engine.Load(scene);
	}

	/// <summary>
	/// The parent is set before the position, so x and y are local to the parent; with no parent
	/// they are world coordinates.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Each asset is a new object that carries only a name, and Show reports sprites by that name.
	/// </summary>
	static T Art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	static SpriteRenderer Draw(GameObject g, string sprite)
	{
		var r = g.AddComponent<SpriteRenderer>();
		r.sprite = Art<Sprite>(sprite);
		return r;
	}

	/// <summary>
	/// Returns the Animator so that MenuVita can collect the buttons and MenuCursor can reach their
	/// objects.
	/// </summary>
	static Animator MenuButton(string name, float x, float y = 0)
	{
		var g = Obj(name, x, y);
		Draw(g, name);
		return g.AddComponent<Animator>();
	}

	static void Splash()
	{
		var g = Obj("Splash");
		Draw(g, "Logo");
		g.AddComponent<SplashTransition>();
		g.AddComponent<ScreenChange>();
		g.AddComponent<UnityAnalyticsIntegration>();
	}

	/// <summary>
	/// Obj places the camera at the origin; the next line then sets z, -10 by default and -20 in
	/// Cena00.
	/// </summary>
	static GameObject MainCamera(float z = -10)
	{
		var cam = Obj("Main Camera", 0, 0);
		cam.transform.position = new Vector3(0, 0, z);
		cam.AddComponent<Camera>();
		cam.AddComponent<ResizeScreenScript>();
		return cam;
	}

	static void Menu()
	{
		Obj("Menu").AddComponent<ScriptMenu>();
		MenuButton("CreditsButton", -6);
		MenuButton("PlayButton", -2);
		MenuButton("TutorialButton", 2);
		MenuButton("ExitButton", 6);
		var music = Obj("MusicPlayer");
		music.AddComponent<AudioSource>().clip = Art<AudioClip>("Musica");
		music.AddComponent<MusicPlayer>();
		var sounds = Obj("SoundManager").AddComponent<SoundManager>();
		// Inside Menu this one-argument local function hides the class's Source(name, parent) and
		// always parents the new object under the SoundManager.
		AudioSource Source(string name) => Obj(name, 0, 0, sounds.gameObject).AddComponent<AudioSource>();
		sounds.sfxTiroNave = Source("sfxTiroNave");
		sounds.sfxMotorNave = Source("sfxMotorNave");
		sounds.sfxTiroEnemy = Source("sfxTiroEnemy");
		sounds.sfxExplosaoEnemy = Source("sfxExplosaoEnemy");
		sounds.sfxAuxiliarEnd = Source("sfxAuxiliarEnd");
		sounds.sfxBombExplosion = Source("sfxBombExplosion");
		sounds.sfxPlayerExplosion = Source("sfxPlayerExplosion");
		MainCamera();
	}

	static void Options() => Obj("Options").AddComponent<OptionsScript>();

	/// <summary>A script's object with page objects below it, handed to the script; only the first page is shown at the start.</summary>
	static void Pages<T>(string name, int count, Action<T, GameObject[]> hand) where T : MonoBehaviour
	{
		var script = Obj(name).AddComponent<T>();
		// Page numbers start at 1: Creditos with a count of 6 yields Creditos1 to Creditos6 as
		// children of the script's object.
		var pages = Enumerable.Range(1, count).Select(i => Obj(name + i, 0, 0, script.gameObject)).ToArray();
		// Each page draws the sprite of its own name, so Creditos2 shows the sprite Creditos2.
		foreach (var page in pages) { Draw(page, page.name); page.SetActive(page == pages[0]); }
		hand(script, pages);
	}

	static void Credits() => Pages<CreditsScript>("Creditos", 6, (script, pages) => script.Imagens = pages);

	/// <summary>
	/// Unlike the Pages scenes, this one hands the script three sprites rather than page objects.
	/// </summary>
	static void Tutorial() => Obj("Tutorial").AddComponent<TutorialScript>().Imagens =
		new[] { Art<Sprite>("Tutorial1"), Art<Sprite>("Tutorial2"), Art<Sprite>("Tutorial3") };

	static void MenuVita()
	{
		var menu = Obj("Menu").AddComponent<SelectButtons>();
		menu.animators = new[] { MenuButton("CreditsButton", -4), MenuButton("StartButton", 0), MenuButton("TutorialButton", 4) };
		menu.cursor = Obj("Cursor", 0, -3);
		Draw(menu.cursor, "Cursor");
	}

	static void MenuCursor()
	{
		var cursor = Obj("Cursor", 0, -5.25f);
		Draw(cursor, "Cursor");
		cursor.AddComponent<Rigidbody2D>();
		cursor.AddComponent<CircleCollider2D>().isTrigger = true;
		cursor.GetComponent<CircleCollider2D>().radius = 0.25f;
		cursor.AddComponent<cursorMovement>();
		// The buttons' 2 by 1 trigger boxes sit 3 apart on the cursor's row, so PlayButton spans x
		// -2.5 to -0.5 and TutorialButton 0.5 to 2.5; the cursor's 0.25 circle at x 0 starts in
		// the gap, touching none. numero counts 0 to 3 from left to right.
		foreach (var (name, x, numero) in new[] { ("CreditsButton", -4.5f, 0), ("PlayButton", -1.5f, 1), ("TutorialButton", 1.5f, 2), ("ExitButton", 4.5f, 3) })
		{
			var button = MenuButton(name, x, -5.25f).gameObject;
			var box = button.AddComponent<BoxCollider2D>();
			box.isTrigger = true;
			box.size = new Vector2(2, 1);
			button.AddComponent<Button>().numero = numero;
		}
	}
}
