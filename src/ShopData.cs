/*
 * Process-wide coin and gem counts, created on first access. Purchase gives the item to the store
 * inventory and then rereads both counts from the store handler instead of adding locally; the
 * consume methods lower the cached count and return it, and change the store balance only when
 * isStore is true.
 */
using Soomla.Store;

// 玩家本地的 金币 和 钻石 数量
public class ShopData {

	static private ShopData _instance = null;
	public static ShopData Instance{
		get{
			if (_instance == null) {
				_instance = new ShopData();
			}
			return _instance;
		}
	}
	public int CoinNum = 0;
	public int StoneNum = 0;

	// 购买  商店发放物品 再取商店数量
	public void Purchase(string itemId)
	{
		StoreInventory.GiveItem(itemId, 1);
		CoinNum = ZCStoreEventHandler.Instance.GetCoinNum();
		StoneNum = ZCStoreEventHandler.Instance.GetGemNum();
	}

	// 消费 金币  isStore 是否 同时扣商店数量
	public void ConsumeCoin(int num, out int result, bool isStore)
	{
		CoinNum -= num;
		result = CoinNum;
		if(isStore)
			ZCStoreEventHandler.Instance.ConsumeCoin(num);
	}

	// 消费 钻石
	public void ConsumeStone(int num, out int result, bool isStore)
	{
		StoneNum -= num;
		result = StoneNum;
		if(isStore)
			ZCStoreEventHandler.Instance.ConsumeGem(num);
	}
}
