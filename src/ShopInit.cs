using UnityEngine;

// 商店 场景
public class ShopInit : MonoBehaviour {

	static private ShopInit _instance = null;
	public static ShopInit Instance{
		get{
			return _instance;
		}
	}
	public ShopMoney Money;			// 金币 钻石 计数
	public AudioSource SoundBuy;	// 购买 音效

	void Awake()
	{
		_instance = this;
	}
}
