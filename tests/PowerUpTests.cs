/*
 * Checks power-ups in Cena00 with its waves emptied and the ship held still: kill drops, aux
 * ships, shield and bomb, with their timers and HUD images. PickUp builds a power-up from the
 * manager's prefab away from the ship and lets one frame pass. It then sets the type, puts the
 * power-up on the ship and expects it gone one frame later.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerUpTests : Play
{
	static Color Hud(string name) => Get<SpriteRenderer>(name).color;

	/// <summary>A power-up of the given type (0 aux, 1 shield, 2 bomb) that the still ship touches.</summary>
	static void PickUp(int type)
	{
		var powerUp = (GameObject)Object.Instantiate(Manager.pwObject, new Vector3(30, -15, 0), Quaternion.identity);
		Frame();
		powerUp.GetComponent<PowerUpScript>().powerUpType = type;
		powerUp.transform.position = Ship.position;
		Frame();
		Assert.True(powerUp == null);
	}

	static void StartStill()
	{
		StartGame();
		Ship.GetComponent<PlayerMovement>().velocidade = 0;
	}

	[Fact]
	public void KillsDropPowerUpsThatFlashFromTenSecondsAndGoAtFifteen()
	{
		StartStill();
		// Reseeding makes the drop rolls repeatable. Up to 40 plain enemies are killed until
		// exactly one PowerUp is active.
		UnityEngine.Random.InitState(2);
		GameObject powerUp = null;
		for (int kill = 0; kill < 40 && powerUp == null; kill++)
		{
			var enemy = Spawn(0, -40, -15);
			Frame();
			enemy.SendMessage("Destroy");
			powerUp = All("PowerUp").SingleOrDefault();
		}
		Frame();
		var position = powerUp.transform.position;
		// Drops sit on a whole-number x in [-40, 40) and a y in [-10, 10).
		Assert.True(position.x == (int)position.x && position.x >= -40 && position.x < 40 && position.y >= -10 && position.y < 10);
		var script = powerUp.GetComponent<PowerUpScript>();
		Assert.Equal(script.spriteImage[script.powerUpType], powerUp.GetComponent<SpriteRenderer>().sprite);
		var renderer = powerUp.GetComponent<Renderer>();
		// The drop is white at 9.8 s, clear at 10.3 s as it flashes, and destroyed by 15.1 s.
		Wait(9.8);
		Assert.Equal(Color.white, renderer.material.color);
		Wait(0.5);
		Assert.Equal(Color.clear, renderer.material.color);
		Wait(4.8);
		Assert.True(powerUp == null);
	}

	[Fact]
	public void AuxShipsFireForSixtySecondsFlashAtTheEndAndASecondPickupTakesFifteenOff()
	{
		StartStill();
		var target = Spawn(0, 3.5f, 10).GetComponent<Enemy>();
		ComportamentoSeek.peso = 0;
		PickUp(0);
		Assert.True(Find("Auxiliares") != null && Find("PWAux") != null);
		Input.Press("Fire", hold: true);
		Wait(0.5);
		Input.Release("Fire");
		// Half a second of held Fire gives 4 or 5 aux shots left of x = 0.
		Assert.InRange(All("TiroAuxiliar").Count(b => b.transform.position.x < 0), 4, 5);
		Assert.True(target == null || target.enemyHP < 2);
		var gradient = Get<AuxiliaryShips>("Auxiliares").gradient;
		Wait(29.5);
		// After 30 of 60 s, the HUD colour matches the gradient at 0.5. The second pickup takes 15
		// s off, which leaves 45 of 60 s, hence 0.75.
		Assert.Equal(gradient.Evaluate(0.5f).g, Hud("PWAux").g, 0.01f);
		PickUp(0);
		Assert.Equal(gradient.Evaluate(0.75f).g, Hud("PWAux").g, 0.01f);
		Wait(39.8);
		// With 45 s left, both ships still show at 5.2 s left and are hidden at 4.9 s as they
		// flash. Five seconds later every aux part is gone.
		var ships = new[] { "AuxiliarEsquerdo", "AuxiliarDireito" }.Select(Get<SpriteRenderer>).ToArray();
		Assert.True(ships.All(s => s.enabled));
		Wait(0.3);
		Assert.True(ships.All(s => !s.enabled));
		Wait(5);
		Assert.True(Find("Auxiliares") == null && Find("PWAux") == null && !ComponentesNave.auxActive);
	}

	[Fact]
	public void ShieldTakesFiveHitsFromEnemiesTheirShieldsAndBulletsThenGoesOff()
	{
		StartStill();
		PickUp(1);
		var shield = Get<PlayerShield>("Escudo");
		Assert.Equal(5f, shield.hitsLeftToBreak);
		Assert.Equal("Escudo5", shield.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(Color.green, Hud("PWShield"));
		Spawn(0, 0, 8);
		Wait(1);
		Assert.Empty(All("Inimigo"));
		// One plain enemy hitting the shield dies, scores 10 and costs one hit, and the sprite
		// name follows the count.
		Assert.Equal((4f, "10"), (shield.hitsLeftToBreak, ScoreLabel));
		Assert.Equal("Escudo4", shield.GetComponent<SpriteRenderer>().sprite.name);
		PickUp(1);
		// A second shield pickup resets the count to 5 hits.
		Assert.Equal(5f, shield.hitsLeftToBreak);
		var shielded = Spawn(2, 0, -12);
		Wait(1);
		Assert.True(shielded == null);
		Assert.Equal(4f, shield.hitsLeftToBreak);
		Spawn(1, 0, -8);
		ComportamentoSeek.peso = 0;
		Wait(12);
		Assert.True(Find("Escudo") == null && Find("PWShield") == null && !ComponentesNave.shieldActive);
		Assert.True(Find("Player") == null);
	}

	[Fact]
	public void AShieldWithoutItsHudImageFindsPWShield()
	{
		StartStill();
		Get<PlayerShield>("Escudo").ShieldImage = null;
		PickUp(1);
		// With ShieldImage null, the pickup still colours PWShield green and logs no error.
		Assert.Equal(0, Engine.Errors);
		Assert.Equal(Color.green, Hud("PWShield"));
	}

	[Fact]
	public void TheBombTimerRunsAndTheBombDestroysWhatItOverlapsWithAnExplosion()
	{
		StartStill();
		var near = new[] { Spawn(0, 5, 0), Spawn(0, -5, 2) };
		var far = Spawn(0, 20, 0);
		ComportamentoSeek.peso = 0;
		PickUp(2);
		Assert.NotNull(Find("BombTimer"));
		Assert.Single(All("Bomba"));
		Wait(1.4);
		Assert.True(near.All(e => e != null));
		Wait(0.2);
		// The bomb goes off between 1.4 and 1.6 s. It kills the two enemies 5 units away but not
		// the one at 20, and the 20 points are two kills of 10.
		Assert.True(near.All(e => e == null) && far != null);
		Assert.Null(Find("BombTimer"));
		Assert.Empty(All("Bomba"));
		Assert.Equal("20", ScoreLabel);
		var explosion = All("ExplosaoBomba").First();
		explosion.SendMessage("InstanciarParticulas");
		Assert.False(explosion.GetComponent<SpriteRenderer>().enabled);
		Assert.NotEmpty(All("Particula"));
	}
}
