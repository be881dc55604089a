/*
 * Returns the level name that Program.Load last stored.
 */
using UnityEngine;

public class GameGlobal {

	// 当前加载的场景名
	static public string GetLoadName()
	{
		return Application.loadedLevelName;
	}
}
