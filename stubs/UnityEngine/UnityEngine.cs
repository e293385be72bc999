// Stand-in for the Unity engine (namespace UnityEngine): the members that the game's scripts and
// the example call, doing their work as Unity does it for them, with no rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False when null or destroyed; a component is destroyed with its GameObject.
		public static implicit operator bool(Object o) => o != null && !(o is Component c ? c.gameObject : o).destroyed;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Copy(original);
			clone.name += "(Clone)";
			clone.transform.position = position;
			SceneManager.Wake();
			return clone;
		}

		static GameObject Copy(GameObject original)
		{
			var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
			copy.transform.position = original.transform.position;
			copy.components = original.components.Select(c => c.Clone(copy)).ToList();
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject).transform.SetParent(copy.transform);
			return copy;
		}

		// The scene's objects (GameObjects and their components), active ones only unless asked.
		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
			SceneManager.objects.Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			SceneManager.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			SceneManager.Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			SceneManager.Wake();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Clone(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour b) {
				b.awoken = b.started = false;
				b.routines = new List<IEnumerator>();
			}
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent)
		{
			parent = newParent;
			// A null parent throws here, where Unity moves the object to the root; the old parent
			// also keeps it among its children, unlike in Unity.
			newParent.children.Add(this);
		}

		/// <summary>
		/// Only a direct child's exact name matches; Unity's Find also follows paths such as a/b.
		/// </summary>
		public Transform Find(string childName) => children.Find(c => c.gameObject.name == childName);
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		internal List<IEnumerator> routines = new List<IEnumerator>();

		public static void print(object message) => Console.WriteLine(message);

		// Runs to the first yield now, then one step a frame while the object lives.
		public void StartCoroutine(IEnumerator routine)
		{
			// Every yielded value, WaitForSeconds too, waits just one frame here, unlike in Unity;
			// nothing is returned either, where Unity gives a Coroutine.
			if (routine.MoveNext())
				routines.Add(routine);
		}

		internal void Send(string message) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Left all zero, unlike Unity's identity rotation (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity;
	}

	public class Texture : Object { }
	public class Material : Object { }
	public class Sprite : Object { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory only, so they are lost when the process ends; Unity saves them
		/// to disk.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static event Action quitting;

		public static void OpenURL(string url) => Console.WriteLine("Open " + url);
		/// <summary>
		/// Only raises quitting; Unity also ends the player.
		/// </summary>
		public static void Quit() => quitting?.Invoke();
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Time
	{
		public static float timeScale = 1;
		// Sixteen frames a game second.
		public static float deltaTime => 0.0625f * timeScale;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	// Unity's front to the platform's game services (here Google Play Games' achievements and
	// leaderboards): prints what is asked, and every report succeeds.
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("Achievement " + achievementID + ": " + progress + "%");
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Leaderboard " + board + ": " + score);
			callback(true);
		}

		public static void ShowAchievementsUI() => Console.WriteLine("Achievements screen");
		public static void ShowLeaderboardUI() => Console.WriteLine("Leaderboards screen");
	}
}
