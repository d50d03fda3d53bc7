/*
 * Drives the Vita and cursor menus, credits, tutorials, controls and options scenes with axis
 * input, Submit presses and SendMessage calls. Each test checks the selection, the cursor or the
 * scene that results.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreensTests : Play
{
	/// <summary>
	/// The 0.05 s wait lets the press be handled before the next check.
	/// </summary>
	static void Submit() { Press("Submit"); Wait(0.05); }

	[Theory]
	[InlineData(-1, "CreditsButton", "CenaCreditos")]
	[InlineData(0, "StartButton", "Cena00")]
	[InlineData(1, "TutorialButton", "CenaTutorialVita")]
	public void VitaMenuChoosesByStickAndMovesTheCursorToTheButton(float stick, string button, string scene)
	{
		Start("CenaMenuVita");
		// A stick of -1, 0 or 1 picks Credits, Start or Tutorial directly. The cursor then moves
		// to that button's x at y = -3.
		Axis("Horizontal", stick);
		Wait(0.05);
		foreach (var name in new[] { "CreditsButton", "StartButton", "TutorialButton" })
			Assert.Equal(name == button, Selected(name));
		Assert.Equal(Find(button).transform.position.x, Find("Cursor").transform.position.x);
		Assert.Equal(-3f, Find("Cursor").transform.position.y);
		Submit();
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void CursorMenuMovesAgainstTheStickHighlightsWhatItTouchesAndSubmitsIt()
	{
		Start("CenaMenuCursor");
		var cursor = Find("Cursor").transform;
		// Holding both axes at 1 for 0.1 s moves the cursor to (-1.5, -5.25), onto PlayButton.
		Axis("Horizontal", 1);
		Axis("Vertical", 1);
		Wait(0.1);
		Assert.Equal(-1.5f, cursor.position.x, 3);
		Assert.Equal(-5.25f, cursor.position.y);
		Assert.True(Selected("PlayButton") && !Selected("CreditsButton") && !Selected("TutorialButton"));
		Axis("Horizontal", -1);
		Wait(0.1);
		// A submit after 0.1 s of stick -1 keeps this scene. One second later the cursor rests at
		// x = 5 over no button, and a submit there quits.
		Submit();
		Assert.Equal("CenaMenuCursor", Scene);
		Wait(1);
		Assert.Equal(5f, cursor.position.x);
		Assert.False(Selected("PlayButton") || Selected("CreditsButton") || Selected("TutorialButton"));
		Submit();
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void CreditsShowSixPagesThenTheMenu()
	{
		Start("CenaCreditos");
		Wait(0.05);
		for (int page = 1; page <= 6; page++)
		{
			// The first object whose name starts with Creditos is skipped. Exactly one other, the
			// current page, must be active.
			Assert.Equal(new[] { "Creditos" + page }, All("Creditos").Select(g => g.name).Skip(1));
			Submit();
		}
		Assert.Equal("CenaMenu", Scene);
	}

	[Fact]
	public void VitaTutorialShowsFourPagesThenTheMenu()
	{
		Start("CenaTutorialVita");
		for (int page = 1; page <= 4; page++)
		{
			Wait(0.05);
			Assert.Equal(new[] { "Tutorial" + page }, All("Tutorial").Select(g => g.name).Skip(1));
			Submit();
		}
		Assert.Equal("CenaMenu", Scene);
	}

	[Fact]
	public void TutorialLoadsTheGameOnTheThirdSubmit()
	{
		// The first two submits stay in the tutorial, and the third loads Cena00.
		Start("CenaTutorial");
		Submit();
		Submit();
		Assert.Equal("CenaTutorial", Scene);
		Submit();
		Assert.Equal("Cena00", Scene);
	}

	[Fact]
	public void ControlsLoadTheGameOnSubmit()
	{
		Start("CenaControles");
		Wait(0.05);
		Submit();
		Assert.Equal("Cena00", Scene);
	}

	[Theory]
	[InlineData("Control", "CenaControles")]
	[InlineData("Tutorial", "CenaTutorial")]
	[InlineData("ReturnMainMenu", "CenaMenu")]
	public void OptionsToggleScreenAndSoundAndLoadTheirScenes(string button, string scene)
	{
		Start("CenaOpcoes");
		var options = Find("Options");
		var script = options.GetComponent<OptionsScript>();
		// Sending FullScreen or MuteMusic twice turns it on and then off again.
		options.SendMessage("FullScreen");
		Assert.True(Screen.fullScreen);
		options.SendMessage("FullScreen");
		Assert.False(Screen.fullScreen);
		options.SendMessage("MuteMusic");
		options.SendMessage("MuteSFX");
		Assert.True(script.muteMusic && script.muteSFX);
		options.SendMessage("MuteMusic");
		Assert.False(script.muteMusic);
		options.SendMessage(button);
		Wait(0.02);
		Assert.Equal(scene, Scene);
	}
}
