/*
 * Shows or hides the loading-tip object; Instance is null until an Awake runs, and each later
 * Awake replaces it.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour {

	static private ApplicationManager _instance = null;
	public static ApplicationManager Instance{
		get{
			return _instance;
		}
	}
	public GameObject LoadingTip;		// 加载提示

	void Awake()
	{
		_instance = this;
	}

	public void ShowLoadingTip()
	{
		LoadingTip.SetActive(true);
	}

	public void HideLoadingTip()
	{
		LoadingTip.SetActive(false);
	}
}
