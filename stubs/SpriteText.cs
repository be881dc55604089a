// GUI 工具包 SpriteText 文字标签的替身: 设置 Text 时写到控制台。
using UnityEngine;

public class SpriteText : MonoBehaviour {
	private string text;

	public string Text
	{
		get { return text; }
		set { text = value; Debug.Log(gameObject.name + ": " + value); }
	}
}
