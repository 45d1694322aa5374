// Stand-in for the Unity engine, which no registry serves and which can't run here: only what the scripts and the example call.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public enum SystemLanguage { English, Spanish, French, German, Russian, Japanese, Korean, Chinese, ChineseSimplified }
	public enum TextAnchor { UpperCenter }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal object call(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new();
		public Vector3 eulerAngles;
		/// <summary>
		/// Adds the object to the new parent but never takes it out of an old parent's list, unlike
		/// Unity.
		/// </summary>
		public void SetParent(Transform parent) => parent.children.Add(this);
		public Transform GetChild(int index) => children[index];
	}

	public class Camera : Component
	{
		public static Camera main;
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => Console.WriteLine(message);
		/// <summary>
		/// Runs the coroutine to its end at once, unlike Unity, which resumes it frame by frame.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			var routine = (IEnumerator)call(methodName);
			while (routine.MoveNext()) { }
		}
	}

	public class GameObject
	{
		readonly List<Component> components = new();
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
		/// <summary>
		/// Only sets the flag, while Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string methodName) { foreach (var c in components) c.call(methodName); }
	}

	public class WaitForEndOfFrame { }

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new();
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class AudioListener { public static bool pause; }

	public static class Application
	{
		public static int targetFrameRate;
		public static SystemLanguage systemLanguage;
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text; }
	public class Button : MonoBehaviour { public bool interactable = true; }
}
