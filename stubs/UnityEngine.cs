// Unity 引擎的替身: 只有脚本调用的成员, 玩家看到和听到的写到控制台。
// Android 端和运营商计费不在这里: 调用只写到控制台, 不会有付款回来。
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void DontDestroyOnLoad(Object target) { }
		public static void Destroy(Object target) { }
	}

	public class GameObject : Object
	{
		public string name;
		public bool activeSelf = true;
		private List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; }

		/// <summary>
		/// Unity runs Awake as soon as a component is added to an active object; this stub calls
		/// nothing, so Program.Load sends Awake itself.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Debug.Log(name + (value ? " shown" : " hidden"));
		}

		// 像引擎调用 Awake 和 Start 一样, 调用每个组件的这个方法
		public void SendMessage(string methodName)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component { }

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log(gameObject.name + " plays");
		}
	}

	public static class Application
	{
		/// <summary>
		/// A settable field here; in Unity loadedLevelName is read-only.
		/// </summary>
		public static string loadedLevelName = "";
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static int Abs(int value) { return Math.Abs(value); }
	}

	public class AndroidJavaObject : IDisposable
	{
		private string path;

		public AndroidJavaObject(string path) { this.path = path; }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(path + "." + fieldName);
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Android " + path + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
