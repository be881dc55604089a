/*
 * Shop-scene counters that copy ShopData's coin and gem counts into labels; coin and gem changes
 * both show on the one fly label.
 */
using UnityEngine;

// 商店的 金币 钻石 计数
public class ShopMoney : MonoBehaviour {

	public SpriteText CoinText;
	public SpriteText StoneText;
	public SpriteText FlyText;		// 数量 飞出 动画

	public void RefreshCoinNum()
	{
		CoinText.Text = ShopData.Instance.CoinNum.ToString();
	}

	public void RefreshStoneNum()
	{
		StoneText.Text = ShopData.Instance.StoneNum.ToString();
	}

	public void ShowCoinNumFly(int num)
	{
		// Two format sections: 7000 gives +7000, -70 gives -70, and 0 takes the first section,
		// giving +0.
		FlyText.Text = num.ToString("+0;-0");
	}

	public void ShowStoneNumFly(int num)
	{
		ShowCoinNumFly(num);
	}
}
