// Test helper: starts a scene through Play's build list, as the program does, on a fresh engine,
// with a temporary PlayerPrefs file and a fixed random seed.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected Play() => PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	public void Dispose() => File.Delete(PlayerPrefs.path);

	protected static void Start(string scene, int seed = 1)
	{
		BuildList.Start(scene);
		UnityEngine.Random.InitState(seed);
	}

	protected static void Wait(double seconds) => Engine.Run(seconds);
	protected static void Frame() => Engine.Frame();
	protected static void Press(string button) => Input.Press(button);
	protected static void Axis(string axis, float value) => Input.SetAxis(axis, value);
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	protected static GameObject[] All(string nameStart) => Engine.Objects.Where(g => g.activeInHierarchy && g.name.StartsWith(nameStart)).ToArray();
	protected static string Scene => Application.loadedLevelName;
	protected static bool Selected(string name) => Get<Animator>(name).GetBool("isSelected");

	protected static GameManager Manager => Get<GameManager>("GameManager");
	protected static Transform Ship => Find("Player").transform;
	protected static GameObject[] enemies;

	/// <summary>Cena00; without enemies, its waves are emptied first and their prefabs kept for Spawn.</summary>
	protected static void StartGame(bool enemies = false)
	{
		Start("Cena00");
		Play.enemies = Manager.waves.SelectMany(w => w.inimigos).Select(i => i.prefabInimigo).ToArray();
		if (!enemies) Manager.waves.Clear();
	}

	/// <summary>Spawns a kind of enemy as GameManager does: 0 plain, 1 shooter, 2 shielded, 3 precise.</summary>
	protected static GameObject Spawn(int kind, float x, float y) =>
		(GameObject)UnityEngine.Object.Instantiate(enemies[kind], new Vector3(x, y, 0), Quaternion.identity);

	protected static string ScoreLabel => Engine.Labels[1];
	protected static string HighScoreLabel => Engine.Labels[3];
}
