/*
 * Describes the store's twelve currency packs, six coin and six gem, each adding a fixed amount of
 * one currency when given; with the stub inventory, giving one packcoin_one adds 7000 to the
 * currency_coin balance.
 */
using Soomla.Store;

// 商店资源配置  金币 和 钻石 礼包
public class ZCStoreAssets : IStoreAssets {

	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		// Amounts rise by tier, from 1000 to 400000 coins and from 10 to 3600 gems.
		return new VirtualCurrencyPack[] {
			new VirtualCurrencyPack("packcoin_zero", 1000, "currency_coin"),
			new VirtualCurrencyPack("packcoin_one", 7000, "currency_coin"),
			new VirtualCurrencyPack("packcoin_two", 15000, "currency_coin"),
			new VirtualCurrencyPack("packcoin_three", 45000, "currency_coin"),
			new VirtualCurrencyPack("packcoin_four", 120000, "currency_coin"),
			new VirtualCurrencyPack("packcoin_five", 400000, "currency_coin"),
			new VirtualCurrencyPack("packgem_zero", 10, "currency_gem"),
			new VirtualCurrencyPack("packgem_one", 70, "currency_gem"),
			new VirtualCurrencyPack("packgem_two", 150, "currency_gem"),
			new VirtualCurrencyPack("packgem_three", 450, "currency_gem"),
			new VirtualCurrencyPack("packgem_four", 1200, "currency_gem"),
			new VirtualCurrencyPack("packgem_five", 3600, "currency_gem"),
		};
	}
}
