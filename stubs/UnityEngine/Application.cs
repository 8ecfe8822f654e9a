// Stand-in for the Unity engine, not the engine: the frame loop, scene loading, time, the log and
// the saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, double, int)>();
		internal static List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
		internal static double now;
		static int frame;
		static int levelToLoad = -1;
		static Action<int> sceneBuilder;

		public static int loadedLevel { get; private set; }

		public static event Action quitting;

		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}

		public static void Quit()
		{
			quitting?.Invoke();
		}

		// Stand-in only: the example hands in the code that builds scene N.
		public static void SetSceneBuilder(Action<int> builder)
		{
			sceneBuilder = builder;
		}

		// Stand-in only: runs one frame of the given seconds.
		public static void RunFrame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			Each("Awake", b => !b.awoken && (b.awoken = true));
			Each("Start", b => b.awoken && b.enabled && !b.started && (b.started = true));
			Each("Update", b => b.started && b.enabled);
			Each("LateUpdate", b => b.started && b.enabled);
			foreach (var invoke in invokes.Where(i => Due(i.due)).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.owner)
					invoke.owner.Call(invoke.method);
			}
			foreach (var coroutine in coroutines.Where(c => c.frame < frame && Due(c.due)).ToList())
			{
				coroutines.Remove(coroutine);
				Step(coroutine.owner, coroutine.routine);
			}
			foreach (var destroy in destroys.Where(d => Due(d.due)).ToList())
			{
				destroys.Remove(destroy);
				Remove(destroy.target);
			}
			if (levelToLoad >= 0)
			{
				objects.ToList().ForEach(Remove);
				loadedLevel = levelToLoad;
				levelToLoad = -1;
				sceneBuilder(loadedLevel);
			}
		}

		static bool Due(double due)
		{
			return due <= now + 1e-6;
		}

		static void Each(string method, Func<MonoBehaviour, bool> when)
		{
			foreach (var behaviour in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
				if (behaviour && behaviour.gameObject.activeInHierarchy && when(behaviour))
					behaviour.Call(method);
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner || !owner.gameObject.activeInHierarchy)
				return;
			try
			{
				if (!routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			coroutines.Add((owner, routine, now + (wait?.seconds ?? 0), frame));
		}

		static void Remove(GameObject target)
		{
			if (!target)
				return;
			foreach (Transform child in target.transform)
				Remove(child.gameObject);
			target.destroyed = true;
			target.transform.parent = null;
			objects.Remove(target);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class SerializeField : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return Prefs.TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
