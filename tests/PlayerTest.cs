using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh, with a PlayerPrefs file of its own and the console captured.</summary>
public abstract class PlayerTest
{
	protected readonly StringWriter console = new StringWriter();

	protected PlayerTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "bus-game-test-prefs.txt");
		File.Delete(PlayerPrefs.path);
		Console.SetOut(console);
		AppStore.paid = false;
		NewRun();
	}

	/// <summary>A new start of the player: only the PlayerPrefs file is kept.</summary>
	protected static void NewRun()
	{
		Engine.Reset();
		Player.Register();
	}

	protected static string Scene => Application.loadedLevelName;
	protected static bool On(string name) => Player.Find(name).activeInHierarchy;
	protected static string Shown(params string[] names) => string.Join(",", names.Where(On));
	protected static string Text(string name) => Player.Find(name).GetComponent<Text>().text;
}

public class PlayerCommandTests : PlayerTest
{
	[Fact]
	public void CommandsDriveTheSceneAndBadOnesPrintAnError()
	{
		Player.Run("load Level1");
		Player.Run("# a comment");
		Player.Run("enter FinalDropOff passenger1");
		Player.Run("fly away");
		Player.Run("tap ObjectiveDialogScript.OkButtonClicked");
		Assert.Equal("Level1", Scene);
		Assert.False(On("ObjectiveDialog"));
		string output = console.ToString();
		Assert.Contains("scene Level1", output);
		Assert.Contains("error: passenger1 is off", output);
		Assert.Contains("error: unknown command fly", output);
	}
}
