/*
 * Drives the bus showroom scene through taps and waits on the shared player, then checks the
 * camera animator flags, which objects are shown, the on-screen texts and the PlayerPrefs values.
 * Each test begins from a deleted prefs file, so any cash or unlock state it needs is written
 * before the scene loads.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShowroomTests : PlayerTest
{
	/// <summary>
	/// Reads each price bar's horizontal scale with one decimal and the invariant culture, so the
	/// expected strings use a dot on every machine.
	/// </summary>
	static string Bars() => string.Join(" ", new[] { "Bar1", "Bar2", "Bar3", "Bar4" }.Select(b => FormattableString.Invariant($"{Player.Find(b).transform.localScale.x:0.0}")));

	[Fact]
	public void LeftAndRightWrapThroughTheFourBuses()
	{
		Player.Load("BusSelection");
		Animator camera = Player.Find("MainCamera").GetComponent<Animator>();
		// Going right from the first bus wraps round to bus 4, which is locked and priced at
		// 15000.
		Player.Tap("BusSelectionScriptNew.rightButtonClicked");
		Assert.True(camera.bools["gotobus4"]);
		Assert.False(camera.bools["gotobus1"]);
		Assert.Equal("Locked,BuyButton,PriceBar", Shown("Locked", "BuyButton", "PriceBar"));
		Assert.Equal("$ 15000", Text("BusPriceText"));
		// One second of waiting lets the bars reach their target scales before they are read.
		Player.Wait(1);
		Assert.Equal("1.0 0.8 1.0 0.9", Bars());

		Player.Tap("BusSelectionScriptNew.LeftButtonClicked");
		Assert.True(camera.bools["gotobus1"]);
		Assert.False(camera.bools["gotobus4"]);
		Assert.Equal("", Shown("Locked", "BuyButton", "PriceBar"));
		Player.Wait(1);
		Assert.Equal("0.3 0.2 0.4 0.3", Bars());

		// Left steps upward, so a second left from bus 1 reaches bus 2, priced at 5000.
		Player.Tap("BusSelectionScriptNew.LeftButtonClicked");
		Assert.True(camera.bools["gotobus2"]);
		Assert.Equal("$ 5000", Text("BusPriceText"));
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenThereIsEnoughCash()
	{
		// 6000 covers bus 2's 5000, leaving 1000, which is below bus 3's price.
		PlayerPrefs.SetInt("UserCash", 6000);
		Player.Load("BusSelection");
		Player.Tap("BusSelectionScriptNew.LeftButtonClicked");
		Player.Tap("BusSelectionScriptNew.BuyButtonClicked");
		Assert.True(On("BuyDialog"));
		// While the buy dialog is open, the lock, the buy button and both arrows are hidden.
		Assert.Equal("", Shown("Locked", "BuyButton", "leftButton", "rightButton"));
		Player.Tap("BusSelectionScriptNew.NoButtonClickedBuyDialog");
		Assert.False(On("BuyDialog"));
		Assert.Equal("Locked,BuyButton,leftButton,rightButton", Shown("Locked", "BuyButton", "leftButton", "rightButton"));

		Player.Tap("BusSelectionScriptNew.BuyButtonClicked");
		Player.Tap("BusSelectionScriptNew.YesButtonClickedBuyDialog");
		Assert.Equal("leftButton,rightButton", Shown("BuyDialog", "Locked", "leftButton", "rightButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bus2Status"));
		Assert.Equal(1000, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal("1000", Text("cashText"));

		// Left from bus 2 reaches bus 3, and the 1000 left over is too little, so only the cash
		// dialog opens and the cash stays the same.
		Player.Tap("BusSelectionScriptNew.LeftButtonClicked");
		Player.Tap("BusSelectionScriptNew.BuyButtonClicked");
		Assert.Equal("NotEnoughCashDialog", Shown("BuyDialog", "NotEnoughCashDialog"));
		Player.Tap("BusSelectionScriptNew.OkButtonNotEnoughCash");
		Assert.Equal("", Shown("BuyDialog", "NotEnoughCashDialog"));
		Assert.Equal(1000, PlayerPrefs.GetInt("UserCash"));
	}

	[Fact]
	public void SelectStoresAnUnlockedBusAndALockedOneGoesToBuying()
	{
		PlayerPrefs.SetInt("Bus2Status", 1);
		Player.Load("BusSelection");
		Player.Tap("BusSelectionScriptNew.rightButtonClicked");
		Player.Tap("BusSelectionScriptNew.SelectButtonClicked");
		// Selecting locked bus 4 with no cash opens the cash dialog and does not store a
		// selection.
		Assert.True(On("NotEnoughCashDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedBus"));
		Player.Tap("BusSelectionScriptNew.BackButtonClicked");
		Assert.Equal("MainMenu", Scene);

		Player.Load("BusSelection");
		Player.Tap("BusSelectionScriptNew.LeftButtonClicked");
		Player.Tap("BusSelectionScriptNew.SelectButtonClicked");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedBus"));
		// Selecting an unlocked bus logs an interstitial ad and then loads level selection.
		Assert.Contains("Interstitial:", console.ToString());
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void VideoButtonShowsWhileAnAdIsReadyAndAFinishedVideoPays()
	{
		Player.Load("BusSelection");
		// Loaded directly, the scene hides the video button; arriving through the main menu's
		// showroom button shows it.
		Assert.False(On("VideoButton"));
		Player.Load("MainMenu");
		Player.Tap("MainMenuScriptNew.ShowRoomButtonClicked");
		Assert.True(On("VideoButton"));
		Player.Tap("BusSelectionScriptNew.VideoButtonClicked");
		// A finished video adds 500 to the zero cash of a fresh prefs file.
		Assert.Equal(500, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal("500", Text("cashText"));
	}

	static int[] Unlocks() => new[] { "InAppDone", "Bus2Status", "Bus3Status", "Bus4Status" }.Select(k => PlayerPrefs.GetInt(k)).ToArray();

	[Fact]
	public void UnlockAllUnlocksOnlyAfterACompletedPurchase()
	{
		Player.Load("BusSelection");
		Player.Tap("BusSelectionScriptNew.unlockAllButtonClicked");
		Assert.True(On("unlockAll"));
		Assert.Equal(new[] { 0, 0, 0, 0 }, Unlocks());

		// With the store purchase completing, the same tap sets all four keys and closes the
		// unlock panel.
		AppStore.paid = true;
		Player.Tap("BusSelectionScriptNew.unlockAllButtonClicked");
		Assert.False(On("unlockAll"));
		Assert.Equal(new[] { 1, 1, 1, 1 }, Unlocks());
	}

	[Fact]
	public void CompletedPurchaseUnlocksEveryBusOnEachVisit()
	{
		// A stored completed purchase unlocks every bus at load, so bus 4 shows no lock and no
		// price.
		PlayerPrefs.SetInt("InAppDone", 1);
		Player.Load("BusSelection");
		Assert.False(On("unlockAll"));
		Player.Tap("BusSelectionScriptNew.rightButtonClicked");
		Assert.False(On("Locked"));
		Assert.Equal("", Text("BusPriceText"));
	}
}
