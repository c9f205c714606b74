/*
 * Opens the Store with 700 cash and 300 coins saved. It checks the labels, and that purchases take
 * effect only when Billing.paid is set; the Game constructor clears that flag before each test.
 */
using UnityEngine;
using Xunit;

public class StoreTests : Game {
	static void Open() {
		PlayerPrefs.SetInt("cashlevel", 700);
		PlayerPrefs.SetInt("coins", 300);
		Engine.Load("Store");
		Engine.Frame();
	}

	[Fact]
	public void TheStoreShowsTheSavedCashAndCoins() {
		Open();
		Assert.True(Drawn("700") && Drawn("300"));
	}

	[Fact]
	public void AnUnpaidPurchaseChangesNothing() {
		Open();
		Tap("skin_strip1");
		Tap("skin_strip6");
		// Without payment, the coins and levels stay the same and the unlock-all strip is still
		// drawn.
		Assert.Equal(300, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("levels"));
		Assert.True(Drawn("skin_strip6"));
	}

	[Fact]
	public void APaidPackAddsItsCoinsAndUnlockAllOpensEverything() {
		Open();
		Billing.paid = true;
		Tap("skin_strip2");
		Engine.Frame();
		// Once paid, the strip2 pack adds 1000 coins: 300 becomes 1300.
		Assert.Equal(1300, PlayerPrefs.GetInt("coins"));
		Assert.True(Drawn("1300"));
		Tap("skin_strip6");
		Engine.Frame();
		// Unlock-all opens 20 levels and owns cars 1 to 4, and its strip is no longer drawn.
		Assert.Equal(20, PlayerPrefs.GetInt("levels"));
		Assert.All(new[] { 1, 2, 3, 4 }, k => Assert.Equal(1, PlayerPrefs.GetInt("car" + k)));
		Assert.False(Drawn("skin_strip6"));
	}
}
