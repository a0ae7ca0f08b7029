/*
 * These tests drive the Shop, WeaponShop and AccessShop scenes with taps at fixed screen points,
 * then read the results back from PlayerPrefs and from drawn and printed lines. Visit launches the
 * Menu, which empties prefs, and sets cash before loading a scene, so the scene starts as it would
 * on a later visit.
 */
using OnePF;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// Reloads the scene with prefs already set, as a later visit would.
	static void Visit(string scene, int cash)
	{
		Play.Launch("Menu");
		PlayerPrefs.SetInt("cash", cash);
		Engine.Load(scene);
		Play.Wait(0.1f);
	}

	[Fact]
	public void FirstVisitGivesOneThousandOnceWithItsBackground()
	{
		// With empty prefs the first Shop load grants 1000. The gift text and background last
		// under eight seconds, the cash is not granted again, and giftSound prints exactly once.
		Play.Launch("Shop");
		Play.Wait(0.1f);
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
		Assert.True(Play.Drawn("You got 1000$"));
		Assert.True(Play.Drawn("guitexture giftBackground"));
		Assert.Single(Engine.printed, "sound: giftSound");
		Play.Wait(8);
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
		Assert.False(Play.Drawn("You got 1000$"));
		Assert.True(Play.Drawn("guitexture background"));
	}

	[Fact]
	public void NoGiftWhileCashIsLeft()
	{
		// Nonzero cash suppresses the gift, and the label shows the stored amount.
		Visit("Shop", 5);
		Assert.Equal(5, PlayerPrefs.GetInt("cash"));
		Assert.False(Play.Drawn("You got"));
		Assert.True(Play.Drawn("label \"5\""));
	}

	[Theory]
	[InlineData(300, 300, "AccessShop")]
	[InlineData(700, 300, "WeaponShop")]
	[InlineData(100, 720, "Menu")]
	public void ShopButtonsLeadOn(float x, float y, string scene)
	{
		Visit("Shop", 5);
		Play.Tap(x, y);
		Play.Wait(0.5f);
		Assert.True(Play.Printed("scene: " + scene));
		// shopLevel ends up true only on the way back to the Menu.
		Assert.Equal(scene == "Menu", Shop_Controller.shopLevel);
	}

	[Theory]
	[InlineData(0, "Settings")]
	[InlineData(2, "GamePlay")]
	public void StartGoesToTheRunOnceAControlIsChosen(int movement, string scene)
	{
		Visit("Shop", 5);
		// A Movement of 0 sends the start button to Settings, while 2 goes straight to GamePlay.
		PlayerPrefs.SetInt("Movement", movement);
		Play.Tap(900, 720);
		Play.Wait(0.5f);
		Assert.True(Play.Printed("scene: " + scene));
	}

	[Fact]
	public void WeaponShopBrowsesBuysAndEquips()
	{
		// 2500 cash covers the 2000 pistol and leaves 500. The displayed gun rotates, and only one
		// gun model is shown at a time.
		Visit("WeaponShop", 2500);
		Transform pistol = Play.Find("singlepistol").transform;
		Quaternion before = pistol.rotation;
		Play.Wait(0.5f);
		Assert.NotEqual(before, pistol.rotation);
		Assert.Single(Engine.Live, o => o.name.Contains("pistol") || o.name == "rifle" || o.name == "minigun");
		Play.Tap(500, 540);
		Assert.Equal(500, PlayerPrefs.GetInt("cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("pistol"));
		// The tap below the buy button equips the gun as weapon 1.
		Play.Tap(500, 620);
		Assert.Equal(1, PlayerPrefs.GetInt("weapon"));
		Play.Wait(0.1f);
		Assert.True(Play.Drawn("(equipedStyle)"));
		// The tap at (930, 350) steps to the next gun, which replaces the pistol model with
		// doublepistol.
		Play.Tap(930, 350);
		Play.Wait(0.1f);
		Assert.Equal("doublepistol", Assert.Single(Engine.Live, o => o.name.Contains("pistol")).name);
		Play.Tap(100, 720);
		Play.Wait(0.5f);
		Assert.True(Play.Printed("scene: Shop"));
	}

	[Theory]
	[InlineData(0, 2000, "pistol")]
	[InlineData(1, 4000, "doublepistol")]
	[InlineData(2, 7500, "rifle")]
	[InlineData(3, 10000, "minigun")]
	public void EachGunSellsAtItsPriceAndNotBelow(int page, int price, string key)
	{
		Visit("WeaponShop", price - 1);
		// Each tap at (930, 350) advances one page, so pages 0 to 3 show guns priced 2000, 4000,
		// 7500 and 10000.
		for (int i = 0; i < page; i++) Play.Tap(930, 350);
		Play.Tap(500, 540);
		Assert.Equal(0, PlayerPrefs.GetInt(key));
		Assert.True(Play.Drawn("You have insufficent cash."));
		Play.Tap(850, 210);
		// One unit short fails with a message. Exactly the price buys the gun and leaves 0.
		PlayerPrefs.SetInt("cash", price);
		Play.Tap(500, 540);
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(0, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void CoinPacksAreAnsweredUnpaidUnlessTheStoreTakesPayment()
	{
		Visit("WeaponShop", 100);
		// The pistol costs more than the 100 cash held, so the tap at (290, 500) is taken as a
		// coin-pack request. Without payment the store fails the purchase and cash stays at 100.
		Play.Tap(500, 540);
		Play.Tap(290, 500);
		Assert.True(Play.Printed("purchaseFailedEvent"));
		Assert.Equal(100, PlayerPrefs.GetInt("cash"));
		// The finally block restores the static flag, so later tests see the store refusing
		// payment even if a tap throws.
		OpenIAB.takesPayment = true;
		try
		{
			Play.Tap(500, 500);
			Play.Tap(740, 500);
		}
		finally { OpenIAB.takesPayment = false; }
		// The pack bought at (740, 500) adds 2000 to the 100 already held.
		Assert.Equal(2100, PlayerPrefs.GetInt("cash"));
		Assert.True(Play.Printed("consumePurchaseSucceededEvent: Purchase shop_coins_unit_3"));
	}

	[Fact]
	public void AccessoriesShopSellsProtectiveItems()
	{
		// The 1000 gift pays for exactly one protective item, leaving 0 cash. A second purchase is
		// refused.
		Play.Launch("Shop");
		Play.Tap(300, 300);
		Play.Wait(0.5f);
		Play.Tap(500, 540);
		Assert.Equal(0, PlayerPrefs.GetInt("cash"));
		Assert.Equal("1", PlayerPrefs.GetString("access_"));
		Play.Wait(0.1f);
		Assert.True(Play.Drawn("Protective items : 1"));
		Play.Tap(500, 540);
		Assert.Equal("1", PlayerPrefs.GetString("access_"));
		Assert.True(Play.Drawn("You have insufficent cash."));
		Play.Tap(100, 720);
		Play.Wait(0.5f);
		// Two more printed lines follow the scene change back to Shop.
		Assert.Equal("scene: Shop", Engine.printed[^3]);
	}
}
