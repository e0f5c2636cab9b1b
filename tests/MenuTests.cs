/*
 * Exercises the bus-selection and level-selection menus. Each test seeds TOTAL_POINTS or an unlock
 * pref, loads the menu scene, calls its handlers, and checks which named objects show, what prefs
 * hold and which scene loads after the next Engine.Step. The checks, made one point below each
 * price and at it, bear out prices of 5000 for Bus2 and 8000 for Bus3.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	/// <summary>
	/// The points are seeded before the load so that the scene's first display reads them.
	/// </summary>
	BusSelection2 OpenBusSelection(int points)
	{
		PlayerPrefs.SetInt("TOTAL_POINTS", points);
		Scenes.Load("BusSelection");
		return Scenes.Find<BusSelection2>("BusSelection");
	}

	[Fact]
	public void BusSelectionStepsThroughTheBusesAndLeaves()
	{
		BusSelection2 buses = OpenBusSelection(1200);
		// The selection starts on bus 1.
		Assert.Equal(1, BusSelection2.BusId);
		Assert.Equal("1200", Scenes.Find<Text>("pointstext").text);
		// Changing only the pref updates the text after one step, so the text is refreshed from
		// PlayerPrefs while the scene runs.
		PlayerPrefs.SetInt("TOTAL_POINTS", 1700);
		Engine.Step();
		Assert.Equal("1700", Scenes.Find<Text>("pointstext").text);

		buses.nextPress();
		// Bus2 is locked, so its lock overlay, the selection lock and its price show, and bus 1's
		// previous-stop marker goes away.
		Assert.True(Shows("Bus2") && Shows("Bus2_Specification") && Shows("Bus2Unlock") && Shows("LockSelection") && Shows("priceBus2"));
		Assert.False(Shows("Bus1") || Shows("Bus1_Specification") || Shows("PreviousStop"));
		buses.nextPress();
		Assert.True(Shows("Bus3") && Shows("Bus3_Specification") && Shows("Bus3Unlock") && Shows("priceBus3") && Shows("NextStop"));
		Assert.False(Shows("Bus2") || Shows("Bus2_Specification"));
		// Two presses back return to bus 1 and clear every lock and price marker.
		buses.prevPress();
		buses.prevPress();
		Assert.True(Shows("Bus1") && Shows("Bus1_Specification") && Shows("PreviousStop"));
		Assert.False(Shows("Bus2") || Shows("NextStop") || Shows("LockSelection") || Shows("priceBus2") || Shows("priceBus3"));

		buses.backToMenu();
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// forward leads to level selection even with no points.
		buses = OpenBusSelection(0);
		buses.forward();
		Engine.Step();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void BuyingBus2TakesItsPriceAndUnlocksIt()
	{
		// 6200 minus Bus2's 5000 leaves 1200, and the step lets the points text catch up.
		BusSelection2 buses = OpenBusSelection(6200);
		buses.nextPress();
		buses.unlock2();
		Assert.True(Shows("Bus2Box"));
		buses.BuyBus2BuyBox();
		Engine.Step();
		Assert.Equal(1200, PlayerPrefs.GetInt("TOTAL_POINTS"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bus2Unlock"));
		Assert.Equal("1200", Scenes.Find<Text>("pointstext").text);
		Assert.False(Shows("Bus2Unlock") || Shows("LockSelection") || Shows("priceBus2"));
		buses.backBus2BuyBox();
		Assert.False(Shows("Bus2Box"));
	}

	[Fact]
	public void EachBusUnlocksAtItsPriceAndNotBelow()
	{
		// 4999 is one point below Bus2's price, so the insufficient box shows instead of the buy
		// box.
		BusSelection2 buses = OpenBusSelection(4999);
		buses.unlock2();
		Assert.True(Shows("Bus2BoxInSufficient") && !Shows("Bus2Box"));
		buses.backBus2Insuffient();
		Assert.False(Shows("Bus2BoxInSufficient"));

		PlayerPrefs.SetInt("TOTAL_POINTS", 7999);
		buses.unlock3();
		Assert.True(Shows("Bus3BoxInSufficient") && !Shows("Bus3Box"));
		buses.backBus3Insuffient();

		// At exactly 8000 both buy boxes open, and buying Bus3 spends it all, leaving 0.
		PlayerPrefs.SetInt("TOTAL_POINTS", 8000);
		buses.unlock2();
		buses.unlock3();
		Assert.True(Shows("Bus2Box") && Shows("Bus3Box"));
		Assert.False(Shows("Bus2BoxInSufficient") || Shows("Bus3BoxInSufficient"));
		buses.BuyBus3BuyBox();
		buses.backBus3BuyBox();
		Assert.Equal(0, PlayerPrefs.GetInt("TOTAL_POINTS"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bus3Unlock"));
		Assert.False(Shows("Bus3Box") || Shows("Bus3Unlock") || Shows("priceBus3"));
	}

	[Fact]
	public void ABoughtBus3ShowsNoOverlayOrPriceOfBus2()
	{
		// With Bus3 bought, paging to it shows no lock markers, Bus2's included.
		PlayerPrefs.SetInt("Bus3Unlock", 1);
		BusSelection2 buses = OpenBusSelection(0);
		buses.nextPress();
		buses.nextPress();
		Assert.False(Shows("Bus3Unlock") || Shows("LockSelection") || Shows("priceBus3") || Shows("Bus2Unlock") || Shows("priceBus2"));
	}

	[Fact]
	public void ALockedBus3HidesBus2sOverlayAndPrice()
	{
		// Paging past the locked Bus2 hides its markers, and paging back brings them again.
		BusSelection2 buses = OpenBusSelection(0);
		buses.nextPress();
		buses.nextPress();
		Assert.True(Shows("Bus3Unlock") && Shows("LockSelection") && Shows("priceBus3"));
		Assert.False(Shows("Bus2Unlock") || Shows("priceBus2"));
		buses.prevPress();
		Assert.True(Shows("Bus2Unlock") && Shows("priceBus2"));
		Assert.False(Shows("Bus3Unlock") || Shows("priceBus3"));
	}

	[Fact]
	public void LevelSelectionSetsTheModeAndLoadsAnUnlockedLevel()
	{
		Scenes.Load("LevelSelection");
		LevelSelectionScript levels = Scenes.Find<LevelSelectionScript>("LevelSelection");
		// The chosen mode goes into the static field that the gameplay tests also set.
		levels.modeButtonPressed(2);
		Assert.Equal(2, LevelSelectionScript.mode);
		// With cleared prefs level 1 still loads, and its number is stored as Selected Level.
		levels.levelButtonPressed(1);
		Engine.Step();
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Selected Level"));
	}

	[Fact]
	public void ALevelAboveUnlockLevelStaysLocked()
	{
		Scenes.Load("LevelSelection");
		LevelSelectionScript levels = Scenes.Find<LevelSelectionScript>("LevelSelection");
		// After the clear unlockLevel reads 0, so level 2 stays locked and nothing is stored. At
		// unlockLevel 3, level 3 loads.
		levels.levelButtonPressed(2);
		Engine.Step();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Selected Level"));

		PlayerPrefs.SetInt("unlockLevel", 3);
		levels.levelButtonPressed(3);
		Engine.Step();
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Selected Level"));
	}
}
