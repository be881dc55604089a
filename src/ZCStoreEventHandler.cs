/*
 * Links in-app purchases to the game's coin and gem state. Start keeps the first instance across
 * scene loads, subscribes static handlers to Soomla store events and initializes the store once
 * per process; the initialized callback then starts the billing service. Purchases arrive by two
 * routes: Soomla market events, or Purchase calling an Android activity method with a pay code,
 * whose outcome is handled by PurchaseSuccess or PurchaseFail. Both success routes credit
 * ShopData, refresh the current scene's counters and animate the change. The remaining methods
 * wrap StoreInventory balances for the two currencies and the no_ads item.
 */
using UnityEngine;
using System.Diagnostics;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

public class ZCStoreEventHandler : MonoBehaviour {
	
	/// <summary>
	/// Being static, the flag outlives destroyed duplicates, so SoomlaStore.Initialize runs at most
	/// once per process even if a later instance claims the singleton.
	/// </summary>
	private static bool isInitialized = false;  // 是否已经初始化 标记  预防重复调用
	static private ZCStoreEventHandler _instance = null;		// 单例 数据对象
	public static ZCStoreEventHandler Instance{
		get{
			return _instance;
		}
	}
	//-----------------------------------
	void Start(){		
		//Singleton 机制 确保整个运行时唯一实例
		if (_instance == null) {
			// The first instance claims the singleton and is kept across scene loads.
			_instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			// Later copies destroy themselves and return before subscribing, so each handler is
			// added only once.
			Destroy (this.gameObject);
			return;
		}
		//Store 监听的事件函数列表 
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		StoreEvents.OnIabServiceStarted += onIabServiceStarted;
		StoreEvents.OnIabServiceStopped += onIabServiceStopped;
		StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
		StoreEvents.OnMarketRefund += onMarketRefund;
		//
		if(!isInitialized){
			// 初始化 配置资源 传入 StoreAssets
			SoomlaStore.Initialize(new ZCStoreAssets());
			isInitialized = true;
		}
	}
	
	// 根据ID 数据返回解析物品数量数据
	static private int GetItemNumData(string itemId, bool isRefund)
	{
		// Unknown ids match no case and leave 0. Any id without "coin" is looked up in the gem
		// table.
		int itemNum = 0;
		if(itemId.IndexOf("coin") != -1)
		{
			switch(itemId)
			{
			case "packcoin_zero":
				itemNum = 1000;
				break;
			case "packcoin_one":
				itemNum = 7000;
				break;
			case "packcoin_two":
				itemNum = 15000;
				break;
			case "packcoin_three":
				itemNum = 45000;
				break;
			case "packcoin_four":
				itemNum = 120000;
				break;
			case "packcoin_five":
				itemNum = 400000;
				break;
			}
		}
		else
		{
			switch(itemId)
			{
			case "packgem_zero":
				itemNum = 10;
				break;
			case "packgem_one":
				itemNum = 70;
				break;
			case "packgem_two":
				itemNum = 150;
				break;
			case "packgem_three":
				itemNum = 450;
				break;
			case "packgem_four":
				itemNum = 1200;
				break;
			case "packgem_five":
				itemNum = 3600;
				break;

			}
		}
			
		// Example: "packcoin_two" with isRefund true gives 15000 * -1 = -15000.
		if(isRefund)
			return itemNum * (-1);
		else
			return itemNum;
	}
	
	// 商店购买成功  数量 增长动画
	static private void ShowNumFly(string itemId, bool isRefund)
	{
		// The number animation runs only in the Shop scene; in any other scene this call does
		// nothing.
		if(GameGlobal.GetLoadName() == "Shop")
		{		
			if(itemId.Contains("coin"))
			{
				// The amount is signed, so a refund passes a negative number to the animation.
				ShopInit.Instance.Money.ShowCoinNumFly(GetItemNumData(itemId, isRefund));
			}
			else
			{
				ShopInit.Instance.Money.ShowStoneNumFly(GetItemNumData(itemId, isRefund));
			}

		}	
	}
	
	// 更新 钻石 和 金币 数据
	static private void RefreshCoinAndGemNum(string type)
	{			
		// 更新商店数量
		if(GameGlobal.GetLoadName() == "Shop")
		{						
			// 刷新
			if(type.Contains("coin"))
			{
				// type may be an item id or a bare "coin" or "gem"; only the substring "coin"
				// selects the coin counter, and anything else refreshes the stone counter.
				ShopInit.Instance.Money.RefreshCoinNum();
			}
			else
			{
				ShopInit.Instance.Money.RefreshStoneNum();
			}
			ShopInit.Instance.SoundBuy.Play();
		}
		
		// 更新游戏中数量
		if(GameGlobal.GetLoadName() == "HunterSpace")
		{	
			// The two scene checks are independent; in a scene with neither name, nothing is
			// refreshed and no sound plays.
			if(type.Contains("coin"))
			{
				SceneManager.Instance().RefreshMoneyValue();
			}
			else
			{
				SceneManager.Instance().RefreshDiamandValue();
			}
			SceneManager.Instance().MoneySuccessAudio.Play();
		}
		
	}
	

	// 初始化 商店	success ！ 才能 调用 以下 方法
	static public void onSoomlaStoreInitialized()
	{
		// Billing is started only after the store reports that it is initialized, which is why
		// this call sits in the event handler and not in Start.
		SoomlaStore.StartIabServiceInBg();		// 开启商店
	}

	// 金币 重新 加载结果回调
	public void onCurrencyBalanceChanaged(VirtualCurrency vc, int balance, int ammountAdded)
	{
	}
	
	
	//  购买开始
	static public void onMarketPurchaseStarted(PurchasableVirtualItem pvi)
	{		
		// The loading tip stays visible until a purchase, cancel, PurchaseSuccess or PurchaseFail
		// handler hides it.
		ApplicationManager.Instance.ShowLoadingTip();
		AnalyticsEventHandler.Instance.PurchaseStart(pvi.ItemId);
	}
	
	//  购买  购买成功 
	static public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{		
		string itemId = pvi.ItemId;
		ApplicationManager.Instance.HideLoadingTip();
		// The item is credited before RefreshCoinAndGemNum runs, so the counters are refreshed
		// after the purchase is applied.
		ShopData.Instance.Purchase(itemId);
		
		RefreshCoinAndGemNum(itemId);
		ShowNumFly(itemId, false);		// 购买成功  进入 数据动画
		AnalyticsEventHandler.Instance.PurchaseComplete(itemId);
	}
	
	//  取消 购买 
	static public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
		//UI 
		ApplicationManager.Instance.HideLoadingTip();
	}
	
	//  退款  消耗 钻石 和 金币
	static public void onMarketRefund(PurchasableVirtualItem pvi)
	{
		string itemId = pvi.ItemId;		
		int resultMoney = 0;
		int resultStone = 0 ;
		// 持久化物品
		StoreInventory.TakeItem (itemId, 1);
		StoreInventory.TakeItem ("no_ads", 1);		
		AnalyticsEventHandler.Instance.Refund(itemId);
		
		// GetItemNumData returns a negative amount for refunds, and Abs restores the count to
		// consume. For example, "packgem_three" gives -450, then 450.
		int itemNum = Mathf.Abs(GetItemNumData(itemId, true));		
		if(itemId.IndexOf("coin")	!= -1)
		{
			ShopData.Instance.ConsumeCoin(itemNum, out resultMoney, false);
			// A fixed "coin" or "gem" string selects which counter to refresh, whatever the item
			// id is.
			RefreshCoinAndGemNum("coin");
		}
		else
		{
			ShopData.Instance.ConsumeStone(itemNum, out resultStone, false);
			RefreshCoinAndGemNum("gem");
		}
		
		// With isRefund true, the animation shows the negative amount.
		ShowNumFly(itemId, true);
	}
	
	static public void onBillingSupported()
	{
	}
	
	// 商店初始化失败 ：原因 购买不可用
	static public void onBillingNotSupported()
	{
	}
	
	// 服务器错误
	static public void onUnexpectedErrorInStore(string message)
	{		
	}
	
	// 根据 给出AppSotre 端的 GoodsId 返回跟运营商 约定的 计费pay code
	private string GetPayCodeByGoodsId(string goodsId)
	{
		// Ids that are not in the table give string.Empty, and Purchase still passes that value to
		// the activity.
		string payCode = string.Empty;
		switch(goodsId)
		{
			case "packcoin_zero":
				payCode = "30000895166901";
				break;
			case "packcoin_one":
				payCode = "30000895166902";
				break;
			case "packcoin_two":
				payCode = "30000895166903";
				break;
			case "packcoin_three":
				payCode = "30000895166904";
				break;
			case "packcoin_four":
				payCode = "30000895166905";
				break;
			case "packcoin_five":
				payCode = "30000895166906";
				break;
			case "packgem_zero":
				payCode = "30000895166907";
				break; 
			case "packgem_one":
				payCode = "30000895166908";
				break; 
			case "packgem_two":
				payCode = "30000895166909";
				break; 
			case "packgem_three":
				payCode = "30000895166910";
				break; 
			case "packgem_four":
				payCode = "30000895166911";
				break;
			case "packgem_five":
				payCode = "30000895166912";
				break;
		}
		return payCode;
	}
	
	private string GetGoodsIdByPayCode(string payCode)
	{
		// This is the inverse of GetPayCodeByGoodsId. The two tables must stay in step, or a
		// success callback credits the wrong item or an empty id.
		string goodsId = string.Empty;
		switch(payCode)
		{
			case "30000895166901":
				goodsId = "packcoin_zero" ;
				break;
			case "30000895166902":
				goodsId = "packcoin_one" ;
				break;
			case "30000895166903":
				goodsId = "packcoin_two" ;
				break;
			case "30000895166904":
				goodsId = "packcoin_three";
				break;
			case "30000895166905":
				goodsId = "packcoin_four";
				break;
			case "30000895166906":
				goodsId = "packcoin_five" ;
				break;
			case "30000895166907":
				goodsId = "packgem_zero" ;
				break;
			case "30000895166908":
				goodsId = "packgem_one" ;
				break;
			case "30000895166909":
				goodsId = "packgem_two";
				break;
			case "30000895166910":
				goodsId = "packgem_three";
				break;
			case "30000895166911":
				goodsId = "packgem_four";
				break;
			case "30000895166912":
				goodsId = "packgem_five" ;
				break;
		}
		return goodsId;
	}

	//============================================================================
	//  购买
	public void Purchase(string goodsId)
	{
		// Maps the goods id to its pay code and calls a Purchase method on the current Unity
		// Android activity. The using blocks dispose the Java references. Nothing is returned
		// here.
		string payCode = GetPayCodeByGoodsId(goodsId);
		using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activity.Call("Purchase", payCode);
			}
		}  
	}
	
	public void PurchaseSuccess(string payCode)
	{
		// Follows the same steps as onMarketPurchase, but first maps the incoming pay code back to
		// a goods id.
		string goodsId = GetGoodsIdByPayCode(payCode);
		
		ApplicationManager.Instance.HideLoadingTip();
		ShopData.Instance.Purchase(goodsId);
		RefreshCoinAndGemNum(goodsId);
		ShowNumFly(goodsId, false);		
		AnalyticsEventHandler.Instance.PurchaseComplete(goodsId);
	}
	
	public void PurchaseFail()
	{
		ApplicationManager.Instance.HideLoadingTip();		
	}
	
	static public void onIabServiceStarted()
	{
		UnityEngine.Debug.Log("Iab Service Started.....");
	}	
	static public void onIabServiceStopped()
	{
		UnityEngine.Debug.Log("Iab Sevice Stop.......");
	}
	
	
	// 游戏中充值	
	//  消费

	public void ConsumeCoin(int coin_num)
	{
		// "currency_coin" and "currency_gem" are the StoreInventory item ids that these helpers
		// read and write.
		StoreInventory.TakeItem("currency_coin", coin_num);
	}
	
	public void ConsumeGem(int gem_num)
	{		
		StoreInventory.TakeItem ("currency_gem", gem_num);
	}
	
	
	//  补发奖励
		
	public void ObtainCoin(int coin_num)
	{
		StoreInventory.GiveItem("currency_coin", coin_num);
	}
	
	public void ObtainGem(int gem_num)
	{
		StoreInventory.GiveItem ("currency_gem", gem_num);
	}

	//  获取数量
	
	public int GetCoinNum()
	{
		return StoreInventory.GetItemBalance ("currency_coin");
	}
	
	public int GetGemNum()
	{
		return StoreInventory.GetItemBalance ("currency_gem");
	}
	

	//	新用户 初始化 奖励 
	
	public void NewPlayerGive()
	{
		// Starting grant for a new player: 2000 coins and 20 gems.
		StoreInventory.GiveItem("currency_coin", 2000);
		StoreInventory.GiveItem("currency_gem", 20);
	}
	

	// 返回数据 是否 购买了 去除广告内购  如果购买 返回FALSE 不显示广告

	public bool IsShowAds()
	{
		// Any positive no_ads balance hides ads; a balance of 0 or less shows them.
		int ret = StoreInventory.GetItemBalance("no_ads");
		if(ret > 0)
		{
			return false;
		}
		
		return true;
	}
	
	// 数据 验证 用来验证 是否有非法调整。
	// 返回		金币数量
	public int VerifyCoinData(int txt_coindata)
	{
		// The store balance always wins. A mismatch is only reported, with code 0 for coins, and
		// the store value is returned in every case.
		int storeCoinNum = GetCoinNum();
		if(txt_coindata != storeCoinNum)
		{			
			AnalyticsEventHandler.Instance.DataDirty(0);
		}
		return storeCoinNum;
	}
	// 返回		钻石数量
	public int VerifyGemData(int txt_gemdata)
	{
		int storeGemNum = GetGemNum();
		if(txt_gemdata != storeGemNum)
		{
			// Code 1 marks a gem mismatch. As with coins, the store balance is returned either
			// way.
			AnalyticsEventHandler.Instance.DataDirty(1);
		}
		return storeGemNum;
	}	
}
