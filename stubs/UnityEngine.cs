// Stand-in for the Unity engine, the host: only what src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new() { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				MonoBehaviour.scene.Add(behaviour);
				behaviour.Call("Awake");
			}
			return component;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		List<Transform> children = new();

		public void SetParent(Transform parent) => parent.children.Add(this);

		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
	}

	public class MonoBehaviour : Component
	{
		public static List<MonoBehaviour> scene = new();
		static double scaledTime;
		bool started;
		List<(double due, string methodName)> invokes = new();

		public void Invoke(string methodName, float time) => invokes.Add((scaledTime + time, methodName));

		public static void RunFrame(float deltaTime)
		{
			scaledTime += deltaTime * Time.timeScale;
			foreach (MonoBehaviour behaviour in scene.ToArray())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
				behaviour.Call("Update");
				foreach (var invoke in behaviour.invokes.FindAll(i => i.due <= scaledTime))
				{
					behaviour.invokes.Remove(invoke);
					behaviour.Call(invoke.methodName);
				}
			}
		}

		internal void Call(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new();

		public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// This only records the name for the example to load after the frame, unlike Unity, which
		/// starts loading the level itself.
		/// </summary>
		public static void LoadLevel(string name) => SceneManagement.SceneManager.requested = name;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Color
	{
		/// <summary>
		/// Color has no channels here, so == compares references and only this very instance counts
		/// as green, unlike Unity's Color struct, which compares components.
		/// </summary>
		public static readonly Color green = new();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Image : Component
	{
		public Color color;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene asked for, by build index or name, until the example loads it.
		public static object requested;

		public static void LoadSceneAsync(int sceneBuildIndex) => requested = sceneBuildIndex;
	}
}
