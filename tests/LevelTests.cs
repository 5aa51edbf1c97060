/*
 * Drives the level selection screen and the level scenes through Player as typed commands would,
 * then checks which objects are on, the scene name, Time.timeScale and the PlayerPrefs the scripts
 * write. All levels come from one builder, so a level matters only through its name and
 * CurrentLeve1, which is zero-based: 2 stands for Level3.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : PlayerTest
{
	/// <summary>
	/// Drives the bus into the last stop, which shows the final passengers, walks passenger1 into
	/// the final drop-off, then runs one more frame (0.02 s over a 0.02 s step).
	/// </summary>
	static void CompleteLevel()
	{
		Player.Enter("LastStop", "Bus");
		Player.Enter("FinalDropOff", "passenger1");
		Player.Wait(0.02f);
	}

	[Fact]
	public void LevelButtonsOpenUpToTotalLevelsAndLoadTheLevel()
	{
		// With totalLevels at 3, locks 0 to 2 are expected off and locks 3 to 9 on.
		PlayerPrefs.SetInt("totalLevels", 3);
		Player.Load("LevelSelection");
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i >= 3), Enumerable.Range(0, 10).Select(i => On("locks[" + i + "]")));
		// The handler is called directly instead of through Tap, so no frame runs and the Loading
		// image can be checked before the following Step performs the load.
		Player.Find("LevelSelectionScript").GetComponent<LevelSelectionScript>().LevelButtonClicked(2);
		Assert.True(Player.Find("Loading").GetComponent<Image>().enabled);
		Player.Step();
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLeve1"));
		Assert.Equal("Level3", Scene);

		Player.Load("LevelSelection");
		Player.Tap("LevelSelectionScript.BackButtonClicked");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void LevelShowsTheSelectedBusWithTheSirenOnItsRoof()
	{
		PlayerPrefs.SetInt("SelectedBus", 4);
		Player.Load("Level1");
		Assert.Equal("bus4", Shown("bus1", "bus2", "bus3", "bus4"));
		// The expected string comes from Vector3.ToString, which gives at most three decimals in
		// the invariant culture.
		Assert.Equal("(-0.11, 3.958, 4.02)", Player.Find("siren").transform.localPosition.ToString());
	}

	[Fact]
	public void ObjectiveOkHidesTheDialogAndShowsTheExtras()
	{
		Player.Load("Level1");
		Assert.Equal("ObjectiveDialog", Shown("ObjectiveDialog", "Extras[0]", "Extras[1]", "Extras[2]"));
		Player.Tap("ObjectiveDialogScript.OkButtonClicked");
		Assert.Equal("Extras[0],Extras[1],Extras[2]", Shown("ObjectiveDialog", "Extras[0]", "Extras[1]", "Extras[2]"));
	}

	[Fact]
	public void CameraButtonTurnsThePivotAndTopViewTogglesOnBusOne()
	{
		Player.Load("Level1");
		Player.Tap("CameraButtonScript.CameraButtonClicked");
		// Four quarter turns make 360 degrees, which the eulerAngles setter wraps back to 0.
		Assert.Equal(90, Player.Find("COM").transform.eulerAngles.y);
		for (int i = 0; i < 3; i++) Player.Tap("CameraButtonScript.CameraButtonClicked");
		Assert.Equal(0, Player.Find("COM").transform.eulerAngles.y);

		Player.Tap("CameraButtonScript.TopViewCameraButtonClicked");
		Assert.Equal("DashBoardcamera1,dashBoard", Shown("camera1", "DashBoardcamera1", "dashBoard"));
		Player.Tap("CameraButtonScript.TopViewCameraButtonClicked");
		Assert.Equal("camera1", Shown("camera1", "DashBoardcamera1", "dashBoard"));
	}

	[Fact]
	public void DashboardStaysOnOtherBuses()
	{
		PlayerPrefs.SetInt("SelectedBus", 2);
		Player.Load("Level1");
		Player.Tap("CameraButtonScript.TopViewCameraButtonClicked");
		Player.Tap("CameraButtonScript.TopViewCameraButtonClicked");
		Assert.Equal("DashBoardcamera1,dashBoard", Shown("camera1", "DashBoardcamera1", "dashBoard"));
	}

	[Fact]
	public void PassengersGetOffAtTheStopAndThreeAtTheDropOffBringTheCameraBack()
	{
		Player.Load("Level1");
		// Read from the script's field because two objects in the level share the name
		// parkingCamera.
		GameObject parkingCamera = Player.Find("ParkingStop").GetComponent<ReachedParkingScript>().parkingCamera;
		Player.Enter("ParkingStop", "Bus");
		Assert.False(On("camera1"));
		Assert.True(parkingCamera.activeSelf);
		Assert.Equal("passengers[0],passengers[1],passengers[2]", Shown("passengers[0]", "passengers[1]", "passengers[2]"));
		Assert.False(On("passenger1"));

		Player.Enter("DropOff", "passengers[0]");
		Player.Enter("DropOff", "passengers[1]");
		Assert.False(On("camera1"));
		Player.Enter("DropOff", "passengers[2]");
		Assert.True(On("camera1"));
		Assert.False(parkingCamera.activeSelf);
		// The passengers are destroyed at the end of the frame that Enter runs, so none is left in
		// the scene.
		Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("passengers"));
	}

	[Fact]
	public void FirstPassengerAtTheFinalDropOffCompletesTheLevel()
	{
		// CurrentLeve1 of 2 is Level3, so completing it opens levels up to 2 + 2 = 4.
		PlayerPrefs.SetInt("CurrentLeve1", 2);
		PlayerPrefs.SetInt("FuelUsed", 5);
		PlayerPrefs.SetInt("DistanceCoverd", 100);
		Player.Load("Level3");
		Player.Enter("LastStop", "Bus");
		Assert.Equal("passenger1,passenger2,passenger3", Shown("passenger1", "passenger2", "passenger3"));
		Player.Enter("FinalDropOff", "passenger2");
		Player.Wait(0.02f);
		GameCompleteScript panel = Player.Find("GameCompletePanel").GetComponent<GameCompleteScript>();
		Assert.True(On("GameCompletePanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("$ 3000", panel.cashText.text);
		Assert.Equal(3000, PlayerPrefs.GetInt("UserCash"));
		int fuel = PlayerPrefs.GetInt("FuelUsed") - 5;
		// Fuel used is read back as the rise over the 5 set above, and distance is expected at 20
		// km per litre: 3 litres give 60 km and DistanceCoverd 160.
		Assert.InRange(fuel, 1, 19);
		Assert.Equal(fuel + " Ltr", panel.fuelText.text);
		Assert.Equal(fuel * 20 + " Km", panel.distanceText.text);
		Assert.Equal(100 + fuel * 20, PlayerPrefs.GetInt("DistanceCoverd"));
		Assert.Equal(4, PlayerPrefs.GetInt("totalLevels"));

		Player.Tap("GameCompleteScript.Next");
		Assert.Equal("Level4", Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLeve1"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void OpenLevelsStopAtTenAndNeverShrink()
	{
		// Completing this level gives 9 + 2 = 11, which is capped at 10. Finishing Level1 later
		// gives 0 + 2 = 2, below 10, so totalLevels stays at 10.
		PlayerPrefs.SetInt("CurrentLeve1", 9);
		Player.Load("Level10");
		CompleteLevel();
		Assert.Equal(10, PlayerPrefs.GetInt("totalLevels"));
		Player.Tap("GameCompleteScript.Next");
		Assert.Equal("MainMenu", Scene);

		PlayerPrefs.SetInt("CurrentLeve1", 0);
		Player.Load("Level1");
		CompleteLevel();
		Assert.Equal(10, PlayerPrefs.GetInt("totalLevels"));
		Player.Tap("GameCompleteScript.Home");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HurdleHitShowsGameOverWithNoRewardThenRestartOrHome()
	{
		PlayerPrefs.SetInt("FuelUsed", 5);
		PlayerPrefs.SetInt("DistanceCoverd", 100);
		Player.Load("Level2");
		Player.Hit("Hurdle");
		GameOverScript panel = Player.Find("GameOverPanel").GetComponent<GameOverScript>();
		Assert.True(On("GameOverPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("$ 0", panel.cashText.text);
		Assert.Equal(0, PlayerPrefs.GetInt("UserCash"));
		int fuel = PlayerPrefs.GetInt("FuelUsed") - 5;
		Assert.Equal(fuel + " Ltr", panel.fuelText.text);
		Assert.Equal(fuel * 20 + " Km", panel.distanceText.text);
		Assert.Equal(100 + fuel * 20, PlayerPrefs.GetInt("DistanceCoverd"));

		// Restart must reload the level exactly once, and the rebuilt scene has its panel off
		// again.
		int loads = Engine.loads;
		Player.Tap("GameOverScript.Restart");
		Assert.Equal(loads + 1, Engine.loads);
		Assert.Equal("Level2", Scene);
		Assert.False(On("GameOverPanel"));
		Assert.Equal(1, Time.timeScale);
		Player.Hit("Hurdle");
		Player.Tap("GameOverScript.Home");
		Assert.Equal("MainMenu", Scene);
	}
}
