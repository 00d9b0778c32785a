// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only the members that are called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unity's bool conversion is also false for destroyed objects; this stub checks only for
		/// null.
		/// </summary>
		public static implicit operator bool (Object o) => o != null;
	}

	public class GameObject : Object
	{
		private List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		public bool activeSelf = true;

		public GameObject (string name) { this.name = name; }

		public T AddComponent<T> () where T : MonoBehaviour, new ()
		{
			T script = new T { name = name, gameObject = this };
			scripts.Add (script);
			return script;
		}

		public T GetComponent<T> () => scripts.OfType<T> ().FirstOrDefault ();

		public void SetActive (bool value) { activeSelf = value; }

		// Calls the named method on each script of the object, private ones too, as the engine calls Start.
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour script in scripts)
				script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (script, null);
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform;

		public static void OpenURL (string url) { Console.WriteLine ("Open URL: " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity stores PlayerPrefs on disk across runs; this stub keeps them in memory only.
		/// </summary>
		private static Dictionary<string, string> values = new Dictionary<string, string> ();

		public static string GetString (string key, string defaultValue = "") => values.GetValueOrDefault (key, defaultValue);

		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour { }
}
