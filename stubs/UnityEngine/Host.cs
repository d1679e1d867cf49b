// A plain stand-in for Unity's engine, not Unity itself: the frame step that plays the host's part,
// time, keys, levels and the log.
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Each Frame call advances Time, turns the held keys into Input's state, calls Start then
	/// Update on active scripts, resumes due coroutines and audio, carries out due Destroy calls,
	/// then swaps in any level LoadLevel asked for.
	/// </summary>
	public static class Host
	{
		// Builds the scene of the level that is loaded, from its name.
		public static Action<string> loader;
		// The keys held in the coming frame.
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float when)> destroys = new List<(Object, float)>();
		static readonly List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal float wake;
		}

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.steps.MoveNext()) return;
			r.wake = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}

		static List<MonoBehaviour> Scripts() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

		// Runs one frame of that many seconds.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.before = Input.now;
			Input.now = new HashSet<KeyCode>(keys);
			foreach (var s in Scripts().Where(s => !s.started))
			{
				s.started = true;
				s.Call("Start", null);
			}
			foreach (var s in Scripts())
				if (s && s.gameObject.activeInHierarchy) s.Call("Update", null);
			foreach (var r in routines.Where(r => r.wake <= Time.time).ToList())
				if (r.owner) Resume(r); else routines.Remove(r);
			foreach (var a in objects.SelectMany(o => o.components.OfType<AudioSource>()).Where(a => a.isPlaying))
				a.Advance(seconds);
			foreach (var d in destroys.Where(d => d.when <= Time.time).ToList())
			{
				destroys.Remove(d);
				Remove(d.obj);
			}
			if (Application.pending == null) return;
			foreach (var o in objects.ToList()) Remove(o);
			routines.Clear();
			destroys.Clear();
			Application.loadedLevelName = Application.pending;
			Application.pending = null;
			loader?.Invoke(Application.loadedLevelName);
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c) c.gameObject.components.Remove(c);
			if (obj is not GameObject o) return;
			objects.Remove(o);
			foreach (var c2 in o.components) c2.destroyed = true;
			foreach (var child in o.transform.children) Remove(child.gameObject);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { A, D, E, W, Space, Escape, UpArrow, LeftArrow, RightArrow, LeftShift, RightShift }

	public static class Input
	{
		internal static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => now.Contains(key);
		public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
		public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !now.Contains(key);
		/// <summary>
		/// The axis name is ignored and the value jumps straight to -1, 0 or 1, unlike Unity, whose
		/// named keyboard axes ramp smoothly.
		/// </summary>
		public static float GetAxis(string axisName) =>
			(GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
	}

	public static class Application
	{
		static readonly List<string> levels = new List<string>();
		internal static string pending;
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// This counts levels in the order they were first loaded, not Unity's build index.
		/// </summary>
		public static int loadedLevel => levels.IndexOf(loadedLevelName);

		// As in Unity, the level loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name)) levels.Add(name);
			pending = name;
		}

		public static void LoadLevel(int index) => LoadLevel(levels[index]);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		/// <summary>
		/// The max is never returned here, unlike Unity's float Range, which includes it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
