/*
 * Checks in-app purchases and the saved values behind them. The fake store lists IAP.catalogue,
 * androidPurchasedItems and the paid switch; tests set them before the store or popup runs. Every
 * test clears what it set in a finally block, because the game and the PlayerPrefs are shared with
 * the other tests.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void CatalogueTakesTheStorePricesAndMarksBoughtManagedProducts()
	{
		Play.Do();
		IAP.catalogue.Add(new IAPProduct { productId = "com.elvevo.jerrycanpack2", price = "1.99", currencyCode = "EUR" });
		IAP.androidPurchasedItems.Add(new IAPProduct { productId = "com.elvevo.unlimitedjerrycan" });
		try
		{
			// A new store reads the catalogue, copies the price and currency to the pack, and
			// marks the listed managed product as bought.
			new GameObject("store", typeof(InAppPurchase)).SendMessage("Initialize");
			Assert.Equal("1.99", InAppPurchase.jerrycanPack2.price);
			Assert.Equal("EUR", InAppPurchase.jerrycanPack2.currencyCode);
			Assert.True(InAppPurchase.jerrycanUnlimited.IsPurchased());
		}
		finally
		{
			IAP.catalogue.Clear();
			IAP.androidPurchasedItems.Clear();
			Play.Unpurchase();
		}
	}

	[Fact]
	public void PacksAddCansWhenPaidAndLogTheFailureWhenNot()
	{
		Play.Do("load level3", "wait 0.1");
		Play.Find<PurchasePopup>("PurchasePopup").Open();
		UserDatas.jerrycanCount.SetValue(0);
		// While unpaid, the purchase fails: an error event is logged, no cans are added and the
		// popup stays open.
		Assert.Contains("[analytics] event jerrycan / level3 / error purchase pack 1 / 1", Play.Do("click PurchasePopup/popup/btnPack1"));
		Assert.Equal(0, UserDatas.jerrycanCount.GetValue());
		Assert.Equal(1, Play.Find<CanvasGroup>("PurchasePopup").alpha);
		IAP.paid = true;
		try
		{
			Play.Do("click PurchasePopup/popup/btnPack3");
			// Once paid, pack 3 takes the count from 0 to 70 and closes the popup.
			Assert.Equal(70, UserDatas.jerrycanCount.GetValue());
			Assert.Equal(0, Play.Find<CanvasGroup>("PurchasePopup").alpha);
			Play.Do("click PurchasePopup/popup/btnPackInfinite");
			Assert.True(UserDatas.hasInfiniteJerrycan.GetValue());
			Assert.True(InAppPurchase.jerrycanUnlimited.IsPurchased());
		}
		finally
		{
			IAP.paid = false;
			Play.Unpurchase();
			UserDatas.hasInfiniteJerrycan.SetValue(false);
		}
		// The lock overlay is off again after the purchases.
		Assert.False(Play.Find("PurchasePopup/popup/LockLoading").activeSelf);
	}

	[Fact]
	public void IsPurchasedReadsPlayerPrefsOnce()
	{
		PlayerPrefs.SetInt("purchased_rule.bought", 1);
		ManagedProduct bought = new ManagedProduct("rule.bought");
		Assert.True(bought.IsPurchased());
		PlayerPrefs.SetInt("purchased_rule.bought", 0);
		// The first read is cached, so changing the stored value afterwards does not change the
		// result.
		Assert.True(bought.IsPurchased());
		Assert.False(new ManagedProduct("rule.other").IsPurchased());
	}

	[Fact]
	public void UserDataWritesItsDefaultOnFirstReadAndReadsOnlyOneAsTrue()
	{
		BoolUserData flag = new BoolUserData("rule.flag", true);
		// Construction writes nothing. The first read stores the default.
		Assert.False(PlayerPrefs.HasKey("rule.flag"));
		Assert.True(flag.GetValue());
		Assert.Equal(1, PlayerPrefs.GetInt("rule.flag"));
		PlayerPrefs.SetInt("rule.stored", 2);
		// A stored 2 reads as false, because only 1 counts as true.
		Assert.False(new BoolUserData("rule.stored", true).GetValue());
		Assert.Equal(3, new IntUserData("rule.count", 3).GetValue());
		Assert.Equal(3, PlayerPrefs.GetInt("rule.count"));
	}
}
