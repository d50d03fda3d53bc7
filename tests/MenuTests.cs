/*
 * Drives the splash and main menu scenes through the Play helpers. It checks the scene that loads,
 * the first resolution, the analytics id, which menu button is selected and the camera viewport.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashLoadsTheMenuAfterFiveSecondsWithTheFirstResolutionAndAnalytics()
	{
		Start("CenaSplash");
		// The waits of 4.9 s and then 0.2 s bracket the five-second switch: the splash is still
		// loaded at 4.9 s and the menu at 5.1 s.
		Wait(4.9);
		Assert.Equal("CenaSplash", Scene);
		Assert.Equal((640, 480), (Screen.width, Screen.height));
		Assert.Equal("YOUR_ANALYTICS_PROJECT_ID", UnityAnalytics.projectId);
		Wait(0.2);
		Assert.Equal("CenaMenu", Scene);
	}

	[Theory]
	[InlineData(-1, 1, "CreditsButton", "CenaCreditos")]
	[InlineData(0, 0, "PlayButton", "Cena00")]
	[InlineData(1, 1, "TutorialButton", "CenaTutorialVita")]
	[InlineData(-1, 2, "ExitButton", null)]
	[InlineData(1, 3, "CreditsButton", "CenaCreditos")]
	public void MainMenuStepsWrapsAndSubmitsTheChosenButton(int direction, int steps, string button, string scene)
	{
		Start("CenaMenu");
		Frame();
		// The buttons run Credits, Play, Tutorial, Exit and wrap. From Play, one step left gives
		// Credits and two give Exit, while three right give Tutorial, Exit, Credits.
		for (int i = 0; i < steps; i++)
		{
			Axis("Horizontal", direction);
			Frame();
			Frame();
			Axis("Horizontal", 0.5f);
			Frame();
		}
		Frame();
		foreach (var name in new[] { "CreditsButton", "PlayButton", "TutorialButton", "ExitButton" })
			Assert.Equal(name == button, Selected(name));
		Press("Submit");
		Frame();
		if (scene == null) Assert.True(Engine.QuitRequested);
		else Assert.Equal(scene, Scene);
	}

	[Fact]
	public void LetterboxFitsTheCameraTo16By9()
	{
		Start("CenaSplash");
		Wait(5.1);
		var rect = Get<Camera>("Main Camera").rect;
		// At 640x480 (4:3), a 16:9 view is 0.75 high with bars of 0.125. At 2560x720 (32:9), it is
		// 0.5 wide and starts at x = 0.25.
		Assert.Equal((0f, 0.125f, 1f, 0.75f), (rect.x, rect.y, rect.width, rect.height));
		Screen.SetResolution(2560, 720, false);
		Engine.Load("CenaMenu");
		rect = Get<Camera>("Main Camera").rect;
		Assert.Equal((0.25f, 0f, 0.5f, 1f), (rect.x, rect.y, rect.width, rect.height));
	}
}
