// Soomla 商店插件的替换: 余额存在内存里, 货币包按它的货币数量计。
// 计费服务是替身, 什么也不卖, 所以这里从不触发购买或退款事件。
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public class VirtualCurrency { }

	public class PurchasableVirtualItem
	{
		public string ItemId;
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;

		public VirtualCurrencyPack(string itemId, int currencyAmount, string currencyItemId)
		{
			ItemId = itemId;
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized, OnIabServiceStarted, OnIabServiceStopped;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted, OnMarketPurchaseCancelled, OnMarketRefund;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
	}

	public static class SoomlaStore
	{
		public static void Initialize(IStoreAssets storeAssets)
		{
			foreach (VirtualCurrencyPack pack in storeAssets.GetCurrencyPacks())
				StoreInventory.packs[pack.ItemId] = pack;
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}

		public static void StartIabServiceInBg()
		{
			StoreEvents.OnIabServiceStarted?.Invoke();
		}
	}

	public static class StoreInventory
	{
		internal static Dictionary<string, VirtualCurrencyPack> packs = new Dictionary<string, VirtualCurrencyPack>();
		private static Dictionary<string, int> balances = new Dictionary<string, int>();

		public static void GiveItem(string itemId, int amount)
		{
			VirtualCurrencyPack pack;
			if (packs.TryGetValue(itemId, out pack))
			{
				itemId = pack.CurrencyItemId;
				amount *= pack.CurrencyAmount;
			}
			balances[itemId] = Math.Max(0, GetItemBalance(itemId) + amount);
		}

		public static void TakeItem(string itemId, int amount)
		{
			GiveItem(itemId, -amount);
		}

		/// <summary>
		/// An unknown ID reads as zero here and GiveItem accepts any ID, unlike Soomla's
		/// StoreInventory, which throws VirtualItemNotFoundException for items missing from the
		/// store assets.
		/// </summary>
		public static int GetItemBalance(string itemId)
		{
			int balance;
			balances.TryGetValue(itemId, out balance);
			return balance;
		}
	}
}
