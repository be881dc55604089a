/*
 * Logs purchase start, completion, refund and data-change events through Debug.Log; one instance
 * is created on the first read of Instance and reused afterwards.
 */
using UnityEngine;

// 统计事件  写到日志
public class AnalyticsEventHandler {

	static private AnalyticsEventHandler _instance = null;
	public static AnalyticsEventHandler Instance{
		get{
			if (_instance == null) {
				_instance = new AnalyticsEventHandler();
			}
			return _instance;
		}
	}

	public void PurchaseStart(string itemId)
	{
		Debug.Log("PurchaseStart " + itemId);
	}

	public void PurchaseComplete(string itemId)
	{
		Debug.Log("PurchaseComplete " + itemId);
	}

	public void Refund(string itemId)
	{
		Debug.Log("Refund " + itemId);
	}

	// 数据 被修改  0 金币  1 钻石
	public void DataDirty(int type)
	{
		Debug.Log("DataDirty " + type);
	}
}
