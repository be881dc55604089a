// 场景由 Program.Load 连接, 和启动示例一样; 单例是静态的, 所以只比较前后的数量
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Soomla.Store;
using Xunit;

public class ShopTests {

	/// <summary>
	/// Collects what Debug.Log and the stubs print; xUnit makes a new ShopTests for each test, so
	/// each test gets a fresh writer.
	/// </summary>
	private StringWriter output = new StringWriter();

	public ShopTests()
	{
		Console.SetOut(output);
	}

	[Theory]
	[InlineData("zh-CN", "简体中文")]
	[InlineData("en-US", "English")]
	[InlineData("fr-FR", "Default")]
	public void LanguageLabelFollowsSystemLanguage(string culture, string label)
	{
		// The stub Language reads this culture's two-letter name, so zh-CN gives ZH, en-US gives
		// EN, and fr-FR, with no matching enum name, gives Other.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Program.Load("Shop");
		Assert.Equal(label, LanguageMgr.Instance.defaultText.Text);
		// Assert.Equal compares the keys in order, so the dictionary must hold exactly ZH then EN.
		Assert.Equal(new[] { LanguageCode.ZH, LanguageCode.EN }, LanguageMgr.Instance.GetLangDictonary().Keys);
	}

	[Fact]
	public void SecondStoreHandlerLeavesTheFirst()
	{
		Program.Load("Shop");
		ZCStoreEventHandler first = ZCStoreEventHandler.Instance;
		Assert.NotNull(first);
		// This Load adds another handler object, yet Instance must still be the first.
		Program.Load("Shop");
		Assert.Same(first, ZCStoreEventHandler.Instance);
	}

	[Fact]
	public void PurchaseSendsThePayCode()
	{
		Program.Load("Shop");
		ZCStoreEventHandler.Instance.Purchase("packgem_two");
		// Matches the AndroidJavaObject stub's log: class path plus static field name, then method
		// and argument.
		Assert.Contains("Android com.unity3d.player.UnityPlayer.currentActivity.Purchase(30000895166909)", output.ToString());
	}

	[Fact]
	public void PurchaseSuccessCreditsAndRefreshesTheScene()
	{
		Program.Load("Shop");
		ZCStoreEventHandler store = ZCStoreEventHandler.Instance;
		// Balances stay in static state between tests, so the expectation is the current balance
		// plus 7000.
		int coin = store.GetCoinNum() + 7000;
		ApplicationManager.Instance.ShowLoadingTip();
		store.PurchaseSuccess("30000895166902");
		Assert.Equal(coin, store.GetCoinNum());
		Assert.Equal(coin, ShopData.Instance.CoinNum);
		Assert.Equal(coin.ToString(), ShopInit.Instance.Money.CoinText.Text);
		Assert.Equal("+7000", ShopInit.Instance.Money.FlyText.Text);
		Assert.True(ShopInit.Instance.SoundBuy.isPlaying);
		Assert.False(ApplicationManager.Instance.LoadingTip.activeSelf);

		// Load builds the same objects for every name; only the level name changes, and with it
		// which scene's labels get updated.
		Program.Load("HunterSpace");
		int gem = store.GetGemNum() + 10;
		store.PurchaseSuccess("30000895166907");
		Assert.Equal(gem.ToString(), SceneManager.Instance().DiamandText.Text);
		Assert.True(SceneManager.Instance().MoneySuccessAudio.isPlaying);
		// The new ShopInit's fly label was never written, since in HunterSpace the credit goes to
		// the SceneManager labels.
		Assert.Null(ShopInit.Instance.Money.FlyText.Text);
	}

	[Fact]
	public void StoreEventsDriveTheShop()
	{
		Program.Load("Shop");
		ZCStoreEventHandler store = ZCStoreEventHandler.Instance;
		GameObject tip = ApplicationManager.Instance.LoadingTip;
		PurchasableVirtualItem pack = new PurchasableVirtualItem { ItemId = "packgem_one" };
		// Invokes the event delegates as the store would; they would be null, and throw here,
		// without the handler's subscription.
		StoreEvents.OnMarketPurchaseStarted(pack);
		Assert.True(tip.activeSelf);
		StoreEvents.OnMarketPurchaseCancelled(pack);
		Assert.False(tip.activeSelf);
		StoreEvents.OnMarketPurchaseStarted(pack);
		store.PurchaseFail();
		Assert.False(tip.activeSelf);

		int gem = store.GetGemNum();
		StoreEvents.OnMarketPurchase(pack, "", new Dictionary<string, string>());
		Assert.Equal(gem + 70, store.GetGemNum());
		Assert.Equal((gem + 70).ToString(), ShopInit.Instance.Money.StoneText.Text);
		// After no_ads is given IsShowAds must be false, and after the refund below true again.
		StoreInventory.GiveItem("no_ads", 1);
		Assert.False(store.IsShowAds());

		StoreEvents.OnMarketRefund(pack);
		Assert.Equal(gem, store.GetGemNum());
		Assert.Equal(gem, ShopData.Instance.StoneNum);
		Assert.Equal(gem.ToString(), ShopInit.Instance.Money.StoneText.Text);
		Assert.Equal("-70", ShopInit.Instance.Money.FlyText.Text);
		Assert.True(store.IsShowAds());
	}

	[Fact]
	public void WalletGivesTakesAndVerifies()
	{
		Program.Load("Shop");
		ZCStoreEventHandler store = ZCStoreEventHandler.Instance;
		// 2400 and 24 are NewPlayerGive's gift plus the 500 − 100 coins and 5 − 1 gems below, so
		// the gift is 2000 coins and 20 gems.
		int coin = store.GetCoinNum() + 2400;
		int gem = store.GetGemNum() + 24;
		store.NewPlayerGive();
		store.ObtainCoin(500);
		store.ObtainGem(5);
		store.ConsumeCoin(100);
		store.ConsumeGem(1);
		Assert.Equal(coin, store.VerifyCoinData(coin));
		Assert.DoesNotContain("DataDirty", output.ToString());
		// A wrong claimed value still yields the stored balance and logs DataDirty with 0 for
		// coins and 1 for gems.
		Assert.Equal(coin, store.VerifyCoinData(0));
		Assert.Equal(gem, store.VerifyGemData(0));
		Assert.Contains("DataDirty 0", output.ToString());
		Assert.Contains("DataDirty 1", output.ToString());
	}
}
