/*
 * Checks the menu and game scenes through the Play host: music surviving loads, sound muting, the
 * countdown and spawn waves, ship turning and speed, brake slow motion, firing from the bullet
 * queue, bullets coming back, pause, camera limits and background scrolling. Tests set stick axes
 * and buttons, wait on game time, and read found objects, their components, Time and the Manager
 * fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	static Vector2 ShipVelocity => Get<Rigidbody2D>("Player").velocity;

	static bool Muted(string source) => Get<AudioSource>(source).mute;

	[Fact]
	public void MusicLivesThroughLoadsAndGameSoundsPlayOnlyInTheGame()
	{
		Start("CenaMenu");
		var music = Find("MusicPlayer");
		Wait(0.05);
		Assert.True(Muted("sfxTiroNave") && Muted("sfxMotorNave") && Muted("sfxTiroEnemy") && Muted("sfxExplosaoEnemy"));
		Press("Submit");
		Wait(0.05);
		Assert.Equal("Cena00", Scene);
		// The same MusicPlayer object must survive the load, and after the return to the menu
		// there is still only one.
		Assert.Same(music, Find("MusicPlayer"));
		Assert.False(Muted("sfxTiroNave") || Muted("sfxMotorNave") || Muted("sfxTiroEnemy") || Muted("sfxExplosaoEnemy"));
		Application.LoadLevel("CenaMenu");
		Wait(0.05);
		Assert.Equal(new[] { music }, All("MusicPlayer"));
		Assert.Single(All("SoundManager"));
		Assert.True(Muted("sfxTiroNave") && Muted("sfxMotorNave"));
	}

	[Fact]
	public void CountdownMutesTheEngineThenWavesSpawnAtTheSpawnPoints()
	{
		StartGame(enemies: true);
		foreach (var number in new[] { "3", "2", "1" })
		{
			Wait(0.02);
			// At each half-second check exactly one of the numbers 3, 2 and 1 exists, in that
			// order, while the engine sound is muted.
			Assert.Equal(new[] { number }, new[] { "3", "2", "1" }.Where(n => Find(n) != null));
			Assert.True(Muted("SFXMotor"));
			Wait(0.48);
		}
		Wait(0.05);
		Assert.False(Muted("SFXMotor"));
		Assert.True(Manager.gameStart);
		var points = Manager.spawnPoints.Select(p => (Vector2)p.transform.position).ToList();
		var seen = new HashSet<GameObject>();
		// Over 240 frames every newly seen Enemy must appear within 0.5 of a spawn point, and
		// exactly three must appear.
		for (int i = 0; i < 60 * 4; i++)
		{
			Frame();
			foreach (var enemy in Engine.Objects.Where(g => g.CompareTag("Enemy") && seen.Add(g)))
				Assert.Contains(points, p => (p - (Vector2)enemy.transform.position).magnitude < 0.5f);
		}
		Assert.Equal(new[] { "Inimigo(Clone)", "Inimigo(Clone)", "Inimigo(Clone)" }, seen.Select(g => g.name));
	}

	[Fact]
	public void EachPassThroughTheWavesWaitsNineTenthsAsLong()
	{
		Start("Cena00");
		var prefab = Manager.waves[0].inimigos[0].prefabInimigo;
		Manager.spawnWait = 0;
		// One wave of a single enemy, with delay 10 and no spawn wait, leaves only the pass timing
		// to measure.
		Manager.waves = new List<Waves> { new Waves { inimigos = new List<Inimigos> { new Inimigos { delay = 10, spawnCount = 1, prefabInimigo = prefab } } } };
		var times = new List<float>();
		for (int frame = 0; frame < 60 * 40 && times.Count < 3; frame++)
		{
			Frame();
			foreach (var enemy in All("Inimigo"))
			{
				times.Add(Time.time);
				// Destroying each enemy as soon as it is seen records every pass once.
				Object.Destroy(enemy);
			}
		}
		Assert.Equal(11.5f, times[0], 0.05f);
		// If each gap is nine tenths of the one before, the first gap minus the second is a tenth
		// of the first, so 0.9 means gaps of 9 and 8.1 seconds.
		Assert.Equal(0.9f, (times[1] - times[0]) - (times[2] - times[1]), 0.05f);
	}

	[Fact]
	public void ShipTurnsWithTheStickFliesAlongItsUpAfterTheCountdownAndStaysInside()
	{
		StartGame();
		Axis("Horizontal", 1);
		Wait(1);
		Axis("Horizontal", 0);
		Assert.NotEqual(0f, Ship.rotation.eulerAngles.z);
		// During the countdown the ship turns with the stick but stays at the origin.
		Assert.Equal(Vector3.zero, Ship.position);
		Wait(1);
		Assert.Equal(15f, ShipVelocity.magnitude, 0.01f);
		Assert.Equal(0f, (ShipVelocity - (Vector2)(Ship.up * 15)).magnitude, 0.01f);
		Wait(6);
		// After 8 s of flying the ship is held inside x ±48 and y ±18.75 and sits on one of those
		// edges.
		Assert.True(System.Math.Abs(Ship.position.x) <= 48 && System.Math.Abs(Ship.position.y) <= 18.75f);
		Assert.True(System.Math.Abs(Ship.position.x) == 48 || System.Math.Abs(Ship.position.y) == 18.75f);
	}

	[Fact]
	public void BrakeSlowsTheShipAndRunsSlowMotionWhileTheChargedBudgetLasts()
	{
		StartGame();
		Wait(2);
		Assert.True(Find("ReadyText") != null && Find("ChargingText") == null);
		Input.Press("Brake", hold: true);
		Wait(0.5);
		// Braking halves timeScale, and after 3 more seconds it is back to 1; once released, the
		// text turns to charging, a new press changes nothing, and 3 s later it reads ready again.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(ShipVelocity.magnitude < 15 && Muted("SFXMotor") && Find("ReadyText") == null);
		Wait(3);
		Assert.Equal(1f, Time.timeScale);
		Input.Release("Brake");
		Wait(0.5);
		Assert.NotNull(Find("ChargingText"));
		Input.Press("Brake", hold: true);
		Wait(0.1);
		Assert.Equal(1f, Time.timeScale);
		Input.Release("Brake");
		Wait(3);
		Assert.True(Find("ReadyText") != null && Find("ChargingText") == null);
	}

	[Fact]
	public void FireShootsQueuedBulletsAlongTheShipAndTheQueueNeverRunsDry()
	{
		StartGame();
		Axis("Horizontal", 0.3f);
		Wait(1.6);
		Input.Press("Fire", hold: true);
		Frame();
		var bullet = All("TiroNave").Single();
		Assert.Equal(0f, (bullet.GetComponent<Rigidbody2D>().velocity - (Vector2)(Ship.up * 50)).magnitude, 0.01f);
		Wait(10);
		Assert.Equal(0, Engine.Errors);
		// More than 100 shots in 10 s with no logged error means the queue kept supplying bullets.
		Assert.True(Get<AudioSource>("SomTiroNave").plays > 100);
	}

	[Theory]
	[InlineData(true, true)]
	[InlineData(false, true)]
	[InlineData(false, false)]
	public void BulletsComeBackLeavingTheCollectorAtALimiteOrAfterTwoSeconds(bool collector, bool edges)
	{
		StartGame();
		Wait(1.6);
		Find("ColetorDeBalas").SetActive(collector);
		Find("LimiteSuperior").SetActive(edges);
		Input.Press("Fire");
		Frame();
		// Firing takes one bullet from the queue, leaving 40; it comes back by 0.6 s only when the
		// top limit is active, and by 2.1 s in every case.
		Assert.Equal(40, GameManager.playerBullet.Count);
		Wait(0.6);
		Assert.Equal(edges ? 41 : 40, GameManager.playerBullet.Count);
		Wait(1.5);
		Assert.Equal(41, GameManager.playerBullet.Count);
		Assert.Empty(All("TiroNave"));
	}

	[Fact]
	public void PauseStopsGameTimeShowsPausedAndMutesTheEngine()
	{
		StartGame();
		Wait(2);
		Press("Pause");
		Wait(0.05);
		var (time, position) = (Time.time, Ship.position);
		Wait(1);
		// With timeScale at 0, neither game time nor the ship moves.
		Assert.Equal(time, Time.time);
		Assert.Equal(position, Ship.position);
		Assert.True(Find("Paused") != null && Muted("SFXMotor") && Time.timeScale == 0);
		Press("Pause");
		Wait(0.1);
		Assert.True(Find("Paused") == null && !Muted("SFXMotor") && Time.time > time);
	}

	[Fact]
	public void CameraFollowsTheShipInsideItsLimits()
	{
		StartGame();
		var camera = Find("Main Camera").transform;
		Wait(2.5);
		Assert.True(camera.position.y > 0 && camera.position.y < Ship.position.y);
		Wait(10);
		Assert.Equal(18.75f, Ship.position.y);
		// With the ship pinned at the top edge, y 18.75, the camera stops at y 10 and keeps z -20.
		Assert.Equal(10f, camera.position.y, 0.05f);
		Assert.Equal(-20f, camera.position.z);
	}

	[Fact]
	public void BackgroundOffsetsScrollWithTimeWrapAndAreRestoredWhenDisabled()
	{
		StartGame();
		Wait(12);
		var space = Get<Renderer>("Fundo").sharedMaterial;
		var stars = Get<Renderer>("Estrelas").sharedMaterial;
		// These are the offsets expected after 12 s of game time; disabling the stars sets their
		// offset back to zero.
		Assert.Equal(0.6f, space.GetTextureOffset("_MainTex").x, 0.01f);
		Assert.Equal(0.2f, stars.GetTextureOffset("_MainTex").y, 0.01f);
		Find("Estrelas").SetActive(false);
		Assert.Equal(Vector2.zero, stars.GetTextureOffset("_MainTex"));
	}
}
