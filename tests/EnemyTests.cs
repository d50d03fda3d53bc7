/*
 * Checks enemies in the game scene through the Play host: bullets wearing down shields and health,
 * the score they give, when shooters fire, crashes into the ship, steering and flocking, the
 * choices after game over and the saved high score. Each test starts a game, places enemies with
 * Spawn, drives input and time with Press, Wait and Frame, and reads the outcome from found
 * objects, labels and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	static Vector2 Velocity(GameObject g) => g.GetComponent<Rigidbody2D>().velocity;

	/// <summary>Enemies that stay where they are put: the shared seek weight is zeroed after they wake.</summary>
	static void HoldStill() => ComportamentoSeek.peso = 0;

	[Fact]
	public void BulletsTakeOneHpPerQuarterSecondAndTheLastOneBlowsTheEnemyUpForScore()
	{
		StartGame();
		var enemy = Spawn(1, 0, 12);
		HoldStill();
		Input.Press("Fire", hold: true);
		// Held fire for 0.35 s leaves the enemy at 1 HP with no score; 0.25 s later it is
		// destroyed, with one Explosao and a score of 20.
		Wait(0.35);
		Assert.Equal(1f, enemy.GetComponent<Enemy>().enemyHP);
		Assert.Equal("0", ScoreLabel);
		Wait(0.25);
		Assert.True(enemy == null);
		Assert.Single(All("Explosao"));
		Assert.Equal("20", ScoreLabel);
		var camera = Find("Main Camera").transform.position;
		// Right after the kill the camera must sit off the origin by more than 0.001 and at most
		// 0.5.
		Assert.InRange(((Vector2)camera).magnitude, 0.001f, 0.5f);
	}

	[Fact]
	public void AnEnemyShieldTakesTheHitsFirstAndBreaks()
	{
		StartGame();
		var enemy = Spawn(2, 0, 12).GetComponent<Enemy>();
		HoldStill();
		Input.Press("Fire", hold: true);
		Wait(0.85);
		// After 0.85 s the shield is down to 0 while health is still 2.
		Assert.Equal((0f, 2f), (enemy.shieldHP, enemy.enemyHP));
		Assert.Null(Find("EscudoInimigo"));
		Wait(0.5);
		Assert.True(enemy == null);
		Assert.Equal("30", ScoreLabel);
	}

	[Fact]
	public void ShootersFireAfterThreeSecondsAndAnEnemyBulletOnTheShipEndsTheGame()
	{
		StartGame();
		Ship.GetComponent<PlayerMovement>().velocidade = 0;
		Spawn(1, 0, -8);
		HoldStill();
		// No enemy shot exists at 2.95 s, yet by 4.45 s one has destroyed the ship.
		Wait(2.95);
		Assert.Empty(All("TiroInimigo"));
		Wait(1.5);
		Assert.True(Find("Player") == null);
		Assert.NotNull(Find("GameOver"));
		Assert.Single(All("ExplosaoNave"));
	}

	[Fact]
	public void PreciseShootersFireOnlyWithinTenUnitsOfFuturo()
	{
		StartGame();
		Spawn(3, 5, 0);
		Spawn(3, -30, 0);
		HoldStill();
		Wait(1.2);
		var shots = All("TiroInimigo");
		Assert.NotEmpty(shots);
		// Every shot starts at x 5, so only the first enemy fires.
		Assert.All(shots, b => Assert.Equal(5f, b.transform.position.x));
	}

	[Fact]
	public void AnEnemyCrashingIntoTheShipEndsTheGameAndBothAreDestroyed()
	{
		StartGame();
		var enemy = Spawn(0, 0, 6);
		Wait(1);
		Assert.True(enemy == null && Find("Player") == null);
		Assert.NotNull(Find("GameOver"));
	}

	[Fact]
	public void EnemiesSteerTowardTheShipOnBothAxes()
	{
		StartGame();
		var below = Spawn(0, -20, -10);
		var above = Spawn(0, 20, 10);
		Wait(0.2);
		Assert.True(Velocity(below).x > 0 && Velocity(below).y > 0);
		Assert.True(Velocity(above).x < 0 && Velocity(above).y < 0);
	}

	[Fact]
	public void EnemiesAlignWithAndKeepApartFromNeighbours()
	{
		StartGame();
		var follower = Spawn(0, 20, 0);
		var leader = Spawn(0, 24, 0);
		leader.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5);
		var left = Spawn(0, -20, 0);
		var right = Spawn(0, -19, 0);
		Spawn(0, -1, -15);
		var middle = Spawn(0, 0, -15);
		Spawn(0, 1, -15);
		HoldStill();
		Wait(0.2);
		// The leader's upward velocity must turn the follower upward, the left and right pair must
		// end more than 1.2 apart on x, and the middle of three in a row stays at x 0.
		Assert.True(Velocity(follower).y > 0);
		Assert.True(right.transform.position.x - left.transform.position.x > 1.2f);
		Assert.Equal(0f, middle.transform.position.x, 3);
	}

	[Theory]
	[InlineData("Submit", "Cena00")]
	[InlineData("Cancel", "CenaMenu")]
	public void GameOverOffersRestartOrMenuAndBlowsUpTheRemainingEnemies(string button, string scene)
	{
		StartGame();
		Spawn(0, 0, 6);
		var far = Spawn(0, 40, -15);
		// Game over shows by 0.6 s, the restart and menu prompts only by 1.1 s, and the far enemy
		// outlasts that but is gone by 2.1 s.
		Wait(0.6);
		Assert.True(Find("GameOver") != null && Find("Restart") == null);
		Wait(0.5);
		Assert.True(new[] { "Restart", "AButton", "Menu", "BButton" }.All(n => Find(n) != null));
		Assert.False(far == null);
		Wait(1);
		Assert.True(far == null);
		Press(button);
		Wait(0.05);
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void ABeatenHighScoreIsSavedAndShownNextGameAndInTheNextRun()
	{
		StartGame();
		Wait(0.05);
		Assert.Equal("", HighScoreLabel);
		var killed = Spawn(0, 0, -15);
		Frame();
		// Killing this enemy by message scores 10 before the crash ends the game.
		killed.SendMessage("Destroy");
		Spawn(0, 0, 6);
		Wait(1.2);
		Assert.Equal(10, PlayerPrefs.GetInt("highScore"));
		Press("Submit");
		Wait(0.1);
		Assert.Equal(("0", "10"), (ScoreLabel, HighScoreLabel));
		Spawn(0, 0, 6);
		Wait(1.2);
		Assert.Equal(10, PlayerPrefs.GetInt("highScore"));
		// Assigning the path to itself drops the cached values, so the next reads come from the
		// saved file as in a new run.
		PlayerPrefs.path = PlayerPrefs.path;
		StartGame();
		Wait(0.05);
		Assert.Equal("10", HighScoreLabel);
	}
}
