// Play: the game scene, Cena00, with its prefabs. Plain values for speeds, HP, delays and scores.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class BuildList
{
	/// <summary>
	/// Two colour keys, from at time 0 and to at time 1; every caller here fades red to green.
	/// </summary>
	static Gradient Fade(Color from, Color to) => new Gradient { colorKeys = new[] { new GradientColorKey(from, 0), new GradientColorKey(to, 1) } };

	/// <summary>
	/// Returns the typed collider so callers can set its size or radius on the same line.
	/// </summary>
	static T Collider<T>(GameObject g, bool trigger) where T : Collider2D
	{
		var c = g.AddComponent<T>();
		c.isTrigger = trigger;
		return c;
	}

	static AudioSource Source(string name, GameObject parent) => Obj(name, 0, 0, parent).AddComponent<AudioSource>();

	/// <summary>A bullet prefab: the tag tells Bullet and BulletDestroy which kind it is.</summary>
	static GameObject BulletPrefab(string name, string tag)
	{
		// The tag is fixed here at creation: TiroNave gets Bullet, TiroAuxiliar AuxBullet and
		// TiroInimigo EnemyBullet.
		var g = Obj(name, 0, 0, null, tag);
		g.AddComponent<Rigidbody2D>();
		Collider<BoxCollider2D>(g, true).size = new Vector2(0.3f, 1);
		g.AddComponent<Bullet>();
		g.AddComponent<BulletDestroy>();
		Draw(g, name);
		// Engine.Prefab takes the whole tree out of the scene's object list, so the bullet gets no
		// frame messages and is not listed until it is copied.
		return Engine.Prefab(g);
	}

	static GameObject ExplosionPrefab(string name, GameObject particle)
	{
		var g = Obj(name);
		Draw(g, name);
		// The particle prefab itself is stored: Instantiate remaps only references that point into
		// the copied tree, so every copy keeps pointing at this same particle prefab.
		g.AddComponent<Explosion>().particula = particle;
		g.AddComponent<DestroyByTime>().lifetime = 2f;
		return Engine.Prefab(g);
	}

	static GameObject EnemyPrefab(string name, float hp, int score, GameObject bullet, GameObject explosion, GameObject playerExplosion)
	{
		var g = Obj(name, 0, 0, null, "Enemy");
		g.AddComponent<Rigidbody2D>();
		// Unlike the trigger bullets, the enemy body is a solid 2 by 2 box.
		Collider<BoxCollider2D>(g, false).size = new Vector2(2, 2);
		Draw(g, name);
		var enemy = g.AddComponent<Enemy>();
		enemy.enemyHP = hp;
		enemy.scoreValue = score;
		enemy.fireTime = 1f;
		enemy.enemyBullet = bullet;
		enemy.destroyParticle = explosion;
		enemy.playerDestroyParticle = playerExplosion;
		enemy.tiroInimigo = Art<AudioClip>("TiroInimigo");
		enemy.explosaoInimigo = Art<AudioClip>("ExplosaoInimigo");
		g.AddComponent<Boid>();
		g.AddComponent<ComportamentoSeek>();
		var align = g.AddComponent<ComportamentoAlinhamento>();
		align.peso = 10f;
		align.raio = 6f;
		// Separation weighs twice as much as alignment (20 against 10) over half the radius (3
		// against 6).
		var apart = g.AddComponent<ComportamentoSeparacao>();
		apart.peso = 20f;
		apart.raio = 3f;
		return Engine.Prefab(g);
	}

	static void Cena00()
	{
		var manager = Obj("GameManager", 0, 0, null, "GameController");
		var gm = manager.AddComponent<GameManager>();
		gm.SFXMotor = Source("SFXMotor", manager);
		gm.PlayerExplosion = Source("SomExplosaoNave", manager);
		gm.scoreTexture = Art<Texture2D>("Score");
		gm.highScoreTexture = Art<Texture2D>("HighScore");
		gm.font = Art<Font>("Fonte");
		gm.spawnWait = 0.5f;
		// Four spawn points, one near each corner: x is -40 or 40 and y is 15 or -15.
		gm.spawnPoints = new[] { Obj("SpawnPoint1", -40, 15), Obj("SpawnPoint2", 40, 15), Obj("SpawnPoint3", -40, -15), Obj("SpawnPoint4", 40, -15) };

		// Bare objects with only a name and a transform.
		foreach (var name in new[] { "GameOver", "AButton", "Restart", "BButton", "Menu", "Paused", "SlowMotionBar", "1", "2", "3", "ReadyText", "ChargingText" })
			Obj(name);
		var pwAux = Obj("PWAux");
		Draw(pwAux, "PWAux");
		var pwShield = Obj("PWShield");
		Draw(pwShield, "PWShield");

		// Prefabs
		var particle = Obj("Particula");
		Draw(particle, "Particula");
		particle.AddComponent<DestroyByTime>().lifetime = 1f;
		Engine.Prefab(particle);
		var explosion = ExplosionPrefab("Explosao", particle);
		var playerExplosion = ExplosionPrefab("ExplosaoNave", particle);
		gm.playerBulletPrefab = BulletPrefab("TiroNave", "Bullet");
		var auxBullet = BulletPrefab("TiroAuxiliar", "AuxBullet");
		var enemyBullet = BulletPrefab("TiroInimigo", "EnemyBullet");

		var bomb = Obj("Bomba");
		Collider<CircleCollider2D>(bomb, true).radius = 8f;
		Draw(bomb, "Bomba");
		var bomba = bomb.AddComponent<Bomba>();
		bomba.explosionSprite = ExplosionPrefab("ExplosaoBomba", particle);
		bomba.bombExplosion = Art<AudioClip>("ExplosaoBomba");
		Engine.Prefab(bomb);

		var powerUp = Obj("PowerUp");
		Collider<CircleCollider2D>(powerUp, true).radius = 1.5f;
		Draw(powerUp, "PowerUp");
		var pw = powerUp.AddComponent<PowerUpScript>();
		pw.spriteImage = new[] { Art<Sprite>("PWAuxiliar"), Art<Sprite>("PWEscudo"), Art<Sprite>("PWBomba") };
		pw.bomb = bomb;
		gm.pwObject = Engine.Prefab(powerUp);

		// Hit points and scores: Inimigo 1 and 10, InimigoAtirador 2 and 20, InimigoEscudo 2 and
		// 30 plus a shield of 3, InimigoPreciso 2 and 25.
		var basic = EnemyPrefab("Inimigo", 1, 10, enemyBullet, explosion, playerExplosion);
		var shooter = EnemyPrefab("InimigoAtirador", 2, 20, enemyBullet, explosion, playerExplosion);
		// EnemyPrefab has already made the prefab, but it returns the same root, so flags set
		// afterwards still change the prefab.
		shooter.GetComponent<Enemy>().shoot = true;
		var shielded = EnemyPrefab("InimigoEscudo", 2, 30, enemyBullet, explosion, playerExplosion);
		shielded.GetComponent<Enemy>().hasShield = true;
		shielded.GetComponent<Enemy>().shieldHP = 3;
		var enemyShield = Obj("EscudoInimigo", 0, 0, shielded, "EnemyShield");
		Collider<CircleCollider2D>(enemyShield, true).radius = 2.5f;
		Draw(enemyShield, "EscudoInimigo");
		// Prefab runs a second time because the shield child was made after EnemyPrefab's call;
		// walking the tree again takes the child out of the scene list too.
		Engine.Prefab(shielded);
		var precise = EnemyPrefab("InimigoPreciso", 2, 25, enemyBullet, explosion, playerExplosion);
		precise.GetComponent<Enemy>().preciseShoot = true;
		precise.GetComponent<Enemy>().adiantar = true;

		Inimigos Group(string name, float delay, GameObject prefab, int count) =>
			new Inimigos { name = name, delay = delay, prefabInimigo = prefab, spawnCount = count, message = "" };
		// Wave 1 is three Inimigo (delay 2) and two InimigoAtirador (delay 3); Wave 2 is two
		// InimigoEscudo (delay 3) and two InimigoPreciso (delay 2).
		gm.waves = new List<Waves>
		{
			new Waves { name = "Wave 1", inimigos = new List<Inimigos> { Group("Batedores", 2f, basic, 3), Group("Atiradores", 3f, shooter, 2) } },
			new Waves { name = "Wave 2", inimigos = new List<Inimigos> { Group("Escudos", 3f, shielded, 2), Group("Precisos", 2f, precise, 2) } },
		};

		// The ship and its children
		var player = Obj("Player", 0, 0, null, "Player");
		player.AddComponent<Rigidbody2D>();
		Collider<BoxCollider2D>(player, false).size = new Vector2(2, 2);
		Draw(player, "Nave");
		var movement = player.AddComponent<PlayerMovement>();
		movement.rotateVelocity = 5f;
		movement.velocidade = 15f;
		// The ship's movement and the manager share one AudioSource for the engine sound.
		movement.SFXmotor = gm.SFXMotor;
		movement.gradient = Fade(Color.red, Color.green);
		// The gun's shot sound is a child of the manager, not of the ship.
		player.AddComponent<PlayerGun>().TiroNave = Source("SomTiroNave", manager);
		player.AddComponent<ComponentesNave>().playerExplosion = playerExplosion;

		var shield = Obj("Escudo", 0, 0, player, "PlayerShield");
		Collider<CircleCollider2D>(shield, true).radius = 3f;
		// The shield starts on Escudo5, the last of the six sprites set below, where index i holds
		// Escudo i.
		Draw(shield, "Escudo5");
		var playerShield = shield.AddComponent<PlayerShield>();
		playerShield.shieldSprites = Enumerable.Range(0, 6).Select(i => Art<Sprite>("Escudo" + i)).ToArray();
		playerShield.ShieldImage = pwShield;
		playerShield.gradient = Fade(Color.red, Color.green);

		var aux = Obj("Auxiliares", 0, 0, player);
		var auxShips = aux.AddComponent<AuxiliaryShips>();
		auxShips.AuxImage = pwAux;
		auxShips.gradient = Fade(Color.red, Color.green);
		auxShips.auxiliarEnd = Art<AudioClip>("AuxiliarEnd");
		foreach (var (name, x) in new[] { ("AuxiliarEsquerdo", -2.5f), ("AuxiliarDireito", 2.5f) })
		{
			// Positions are local to Auxiliares, which sits at the ship's origin, so the two ships
			// ride 2.5 to either side and 1 below in the ship's frame.
			var ship = Obj(name, x, -1, aux);
			Draw(ship, "Auxiliar");
			ship.AddComponent<AuxiliaryGun>().auxBullet = auxBullet;
		}
		Obj("BombTimer", 0, 0, player).AddComponent<BombTimer>();
		// Futuro is a bare point 8 units up in the ship's frame, so it turns and moves with the
		// ship.
		Obj("Futuro", 0, 8, player);

		var cam = MainCamera(-20);
		var gameCamera = cam.AddComponent<GameCamera>();
		gameCamera.alvo = player;
		gameCamera.limites = new Limites { minX = -30, maxX = 30, minY = -10, maxY = 10 };
		gameCamera.shake = new ShakeAttributes { amplitude = 0.5f };

		// Walls tagged Limite: the side ones stand at x -54 and 54, 2 wide and 52 tall (y -26 to
		// 26), the top and bottom ones at y -25 and 25, 110 wide (x -55 to 55), so the corners
		// overlap.
		foreach (var (name, x, y, w, h) in new[] { ("LimiteEsquerdo", -54f, 0f, 2f, 52f), ("LimiteDireito", 54f, 0f, 2f, 52f), ("LimiteInferior", 0f, -25f, 110f, 2f), ("LimiteSuperior", 0f, 25f, 110f, 2f) })
			Collider<BoxCollider2D>(Obj(name, x, y, null, "Limite"), true).size = new Vector2(w, h);
		var collector = Obj("ColetorDeBalas");
		// The 100 by 42 box spans x -50 to 50 and y -21 to 21, inside the walls' inner edges at 53
		// and 24 and around the spawn points at 40 and 15.
		Collider<BoxCollider2D>(collector, true).size = new Vector2(100, 42);
		collector.AddComponent<ColetorDeBalas>();

		var space = Obj("Fundo");
		space.AddComponent<Renderer>().sharedMaterial = Art<Material>("Espaco");
		// Fundo scrolls with a speed value of 0.05 and Estrelas with 0.1, twice that.
		space.AddComponent<OffsetScrollerX>().scrollSpeed = 0.05f;
		var stars = Obj("Estrelas");
		stars.AddComponent<Renderer>().sharedMaterial = Art<Material>("Estrelas");
		stars.AddComponent<OffsetScrollerY>().scrollSpeed = 0.1f;
	}
}
