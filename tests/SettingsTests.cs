/*
 * Tests the in-match pause settings panel and that its choices are kept across a restart. Each
 * test gets its own temporary data folder, and StartMatch resets the engine with it, so a second
 * StartMatch in the same test loads the saves from the first. Menu presses the menu button on the
 * active input device and steps two frames.
 */
using System.IO;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets a folder of its own through a
	/// fresh GUID.
	/// </summary>
	string data = Path.Combine(Path.GetTempPath(), "settings-" + System.Guid.NewGuid().ToString("N"));

	static SettingsTests ()
	{
		GameScenes.Register();
	}

	// A (re)started program in the match; the same data folder keeps the saves.
	BSGameManager StartMatch ()
	{
		Engine.Reset(data, 3);
		InputManager.Reset();
		Engine.LoadScene("Test_101");
		Engine.Step(5);
		return Object.FindObjectOfType<BSGameManager>();
	}

	static string Text (string path) { return Engine.Find(path).GetComponent<Text>().text; }

	static void Menu ()
	{
		InputManager.ActiveDevice.PressMenu();
		Engine.Step(2);
	}

	[Fact]
	public void PauseChangeSettingsContinueRestartAndExit ()
	{
		BSGameManager gm = StartMatch();
		Assert.Null(Engine.Find("Settings/Panel"));
		Menu();
		Assert.False(Object.FindObjectOfType<BallController>().enabled);
		Assert.Equal("2 MIN", Text("Settings/Panel/GameTime"));
		Assert.Equal("EASY", Text("Settings/Panel/Difficulty"));
		Assert.True(Engine.Click("GameTime"));
		Assert.True(Engine.Click("Difficulty"));
		Assert.True(Engine.Click("AnalogType"));
		Assert.True(Engine.Type("Volume", "0.5"));
		Assert.Equal("3 MIN", Text("Settings/Panel/GameTime"));
		Assert.Equal("NORMAL", Text("Settings/Panel/Difficulty"));
		// The new time does not change the running match; after the restart it reads 180 seconds,
		// matching "3 MIN".
		Assert.Equal(120, gm.gameTime);
		Assert.True(Engine.Click("Continue"));
		Engine.Step();
		Assert.Null(Engine.Find("Settings/Panel"));
		Assert.True(Object.FindObjectOfType<BallController>().enabled);

		gm = StartMatch();
		Assert.Equal(180, gm.gameTime);
		Assert.Equal(2, BSGameplaySettings.difficulty_level);
		Menu();
		Assert.Equal("FIXED", Text("Settings/Panel/AnalogType"));
		Assert.Equal(0.5f, Engine.Find("Settings/Panel/Volume").GetComponent<Slider>().value);
		SceneLoader.showAd = false;
		Assert.True(Engine.Click("Exit"));
		Engine.Seconds(2);
		Assert.Equal("ScreenTest", Application.loadedLevelName);
	}

	[Fact]
	public void MenuAgainWhilePausedDoesNotResume ()
	{
		StartMatch();
		Menu();
		// A second menu press while paused keeps the game paused.
		Menu();
		Assert.NotNull(Engine.Find("Settings/Panel"));
		Assert.False(Object.FindObjectOfType<BallController>().enabled);
	}
}
