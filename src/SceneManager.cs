/*
 * Game-scene labels for coins and gems, each refresh copying the current ShopData count as text;
 * Instance() gives the component whose Awake ran last, or null before any.
 */
using UnityEngine;

// 游戏 场景 HunterSpace
public class SceneManager : MonoBehaviour {

	static private SceneManager _instance = null;
	public static SceneManager Instance()
	{
		return _instance;
	}
	public SpriteText MoneyText;
	public SpriteText DiamandText;
	public AudioSource MoneySuccessAudio;

	void Awake()
	{
		_instance = this;
	}

	public void RefreshMoneyValue()
	{
		MoneyText.Text = ShopData.Instance.CoinNum.ToString();
	}

	public void RefreshDiamandValue()
	{
		DiamandText.Text = ShopData.Instance.StoneNum.ToString();
	}
}
