/*
 * Plays the menu side of the game through Player: the profile dialog on the logo screen, the main
 * menu's rating prompt, exit dialog, buttons and picture slideshow, and the object selection and
 * input field test scenes. Checks read object states, the scene name, PlayerPrefs lines and the
 * captured console, where the stubs print OpenURL, Quit and ad messages.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest
{
	[Fact]
	public void ContinueShowsTheProfileDialogOnlyOnTheFirstRun()
	{
		Player.Load("LogoScreen");
		Player.Tap("LogoScreenScrip.CountinueButtonClicked");
		Assert.True(On("ProfileDialog"));
		Assert.Equal("", Shown("CountineButton", "TapToCountine"));
		Assert.Equal("LogoScreen", Scene);

		// On a second run, the same tap is expected to go straight to the main menu.
		NewRun();
		Player.Load("LogoScreen");
		Player.Tap("LogoScreenScrip.CountinueButtonClicked");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void ProfileOkSavesWhatWasTypedOrTheDefaults()
	{
		Player.Load("LogoScreen");
		Player.Tap("LogoScreenScrip.CountinueButtonClicked");
		// Only Name is typed, and the Age left empty is saved as "00".
		Player.Type("Name", "Ravi Kumar");
		Player.Tap("LogoScreenScrip.OkButtonClicked");
		Assert.Equal("MainMenu", Scene);
		Assert.Contains("UserName = \"Ravi Kumar\"", PlayerPrefs.Lines());
		Assert.Contains("UserAge = \"00\"", PlayerPrefs.Lines());

		// Deleting the prefs file drops what the first part saved, so the second run starts with
		// no profile.
		File.Delete(PlayerPrefs.path);
		NewRun();
		Player.Load("LogoScreen");
		Player.Tap("LogoScreenScrip.CountinueButtonClicked");
		Player.Type("Age", "25");
		Player.Tap("LogoScreenScrip.OkButtonClicked");
		Assert.Contains("UserName = \"Player\"", PlayerPrefs.Lines());
		Assert.Contains("UserAge = \"25\"", PlayerPrefs.Lines());
	}

	[Fact]
	public void RatingPromptComesEveryThirdVisitUntilLike()
	{
		// Three visits bring the prompt. After Later it is expected again on the sixth visit, not
		// the fourth or fifth.
		for (int visit = 1; visit <= 3; visit++) Player.Load("MainMenu");
		Assert.True(On("RateUsDialog"));
		Assert.False(On("MainMenuButtons"));
		Player.Tap("MainMenuScriptNew.LaterButtonClicked");
		Assert.False(On("RateUsDialog"));
		Assert.True(On("MainMenuButtons"));

		Player.Load("MainMenu");
		Assert.False(On("RateUsDialog"));
		Player.Load("MainMenu");
		Player.Load("MainMenu");
		Assert.True(On("RateUsDialog"));
		// Like records AlreadyRated, after which visits 7 to 9 bring no prompt.
		Player.Tap("MainMenuScriptNew.LikeButtonClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
		Assert.Contains("OpenURL market://details?id=", console.ToString());

		for (int visit = 7; visit <= 9; visit++) Player.Load("MainMenu");
		Assert.False(On("RateUsDialog"));
	}

	[Fact]
	public void EscapeAndQuitShowTheExitDialogAfterAnAd()
	{
		Player.Load("MainMenu");
		// The stub's Advertisement.Show shows nothing and only prints the line checked below.
		Player.Key(KeyCode.Escape);
		Assert.True(On("ExitDialog"));
		Assert.False(On("MainMenuButtons"));
		Assert.Contains("Advertisement:", console.ToString());
		Player.Tap("MainMenuScriptNew.NoButtonClicked");
		Assert.False(On("ExitDialog"));
		Assert.True(On("MainMenuButtons"));

		Player.Tap("MainMenuScriptNew.QuitButtonClicked");
		Assert.True(On("ExitDialog"));
		Assert.False(Engine.quit);
		// Yes quits through Application.Quit, which in the stub only sets Engine.quit.
		Player.Tap("MainMenuScriptNew.YesButtonClicked");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuButtonsOpenTheirScreens()
	{
		Player.Load("MainMenu");
		Player.Tap("MainMenuScriptNew.ShowRoomButtonClicked");
		Assert.Equal("BusSelection", Scene);
		Player.Load("MainMenu");
		Player.Tap("MainMenuScriptNew.DrivebuttonClicked");
		Assert.Equal("LevelSelection", Scene);
		Player.Load("MainMenu");
		Player.Tap("MainMenuScriptNew.MoreAppsButtonClicked");
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", console.ToString());
	}

	[Fact]
	public void MenuPicturesChangeEverySixSecondsAndWrap()
	{
		Player.Load("MainMenu");
		Assert.Equal("img1", Shown("img1", "img2", "img3", "img4"));
		// Wait(6) runs 300 frames. The pictures advance once every six seconds, so 12 more seconds
		// pass img3 and land on img4, and six more wrap from img4 back to img1.
		Player.Wait(6);
		Assert.Equal("img2", Shown("img1", "img2", "img3", "img4"));
		Player.Wait(12);
		Assert.Equal("img4", Shown("img1", "img2", "img3", "img4"));
		Player.Wait(6);
		Assert.Equal("img1", Shown("img1", "img2", "img3", "img4"));
	}

	[Fact]
	public void NextAndPreviousShowOneObjectAndWrap()
	{
		Player.Load("ObjectSelection");
		Assert.Equal("Objects[0]", Shown("Objects[0]", "Objects[1]", "Objects[2]"));
		// Previous from the first object wraps to the last, and two Nexts from Objects[2] go to
		// Objects[0] and then Objects[1].
		Player.Tap("ObjectSelection.SelectPreviousObject");
		Assert.Equal("Objects[2]", Shown("Objects[0]", "Objects[1]", "Objects[2]"));
		Player.Tap("ObjectSelection.SelectNextObject");
		Player.Tap("ObjectSelection.SelectNextObject");
		Assert.Equal("Objects[1]", Shown("Objects[0]", "Objects[1]", "Objects[2]"));
	}

	[Fact]
	public void InputFieldOkCopiesTheTextOntoTheButtonLabel()
	{
		Player.Load("InputFieldTest");
		Player.Type("inputfromuser", "hello there");
		// The label is the Text child that the InputFieldTest scene builds under Ok.
		Player.Tap("InputFieldTestScript.OkButtonClicked");
		Assert.Equal("hello there", Text("label"));
	}
}
