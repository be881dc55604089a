// 启动: 做引擎的那部分  载入场景  连接场景中的对象  再发 Awake 和 Start
using System.Collections.Generic;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Objects made by New during the current Load, in creation order; each Load starts a new list,
	/// so the Awake and Start passes reach only that load's objects.
	/// </summary>
	static private List<GameObject> scene;

	static private GameObject New(string name)
	{
		GameObject gameObject = new GameObject(name);
		scene.Add(gameObject);
		return gameObject;
	}

	static private SpriteText Label(string name)
	{
		return New(name).AddComponent<SpriteText>();
	}

	static private AudioSource Sound(string name)
	{
		return New(name).AddComponent<AudioSource>();
	}

	public static void Load(string levelName)
	{
		Application.loadedLevelName = levelName;
		scene = new List<GameObject>();
		// Every public reference is wired before any Awake runs, so each Awake and Start already
		// finds its fields set.
		New("LanguageMgr").AddComponent<LanguageMgr>().defaultText = Label("LanguageText");
		New("ApplicationManager").AddComponent<ApplicationManager>().LoadingTip = New("LoadingTip");
		ShopInit shop = New("ShopInit").AddComponent<ShopInit>();
		shop.Money = New("Money").AddComponent<ShopMoney>();
		shop.Money.CoinText = Label("CoinText");
		shop.Money.StoneText = Label("StoneText");
		shop.Money.FlyText = Label("FlyText");
		shop.SoundBuy = Sound("SoundBuy");
		SceneManager game = New("SceneManager").AddComponent<SceneManager>();
		game.MoneyText = Label("MoneyText");
		game.DiamandText = Label("DiamandText");
		game.MoneySuccessAudio = Sound("MoneySuccessAudio");
		New("ZCStoreEventHandler").AddComponent<ZCStoreEventHandler>();
		// All Awake calls finish before any Start, so a Start can rely on singletons that other
		// objects' Awake assigned.
		foreach (GameObject gameObject in scene)
			gameObject.SendMessage("Awake");
		foreach (GameObject gameObject in scene)
			gameObject.SendMessage("Start");
	}

	static void Main(string[] args)
	{
		// With no argument the shop level loads.
		Load(args.Length > 0 ? args[0] : "Shop");
	}
}
