// Stand-in for Unity's engine (UnityEngine): the player loop (Engine, not in Unity: what the host and tests drive),
// messages sent by reflection, coroutines, scene loading, Application, Time, Random, Input, Debug, Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }

	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static List<string> Output = new List<string>();
		public static event Action AfterFrame;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static bool building;
		internal static string pendingLevel;
		internal static AsyncOperation pendingAsync;
		static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysNow = new HashSet<KeyCode>();
		static Dictionary<System.Type, Dictionary<string, MethodInfo>> methods = new Dictionary<System.Type, Dictionary<string, MethodInfo>>();

		public static void Print(string line) { Output.Add(line); Console.WriteLine(line); }

		internal static void Error(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Print("[error] " + e.GetType().Name + ": " + e.Message + (at.Length > 0 ? " (" + at + ")" : ""));
		}

		public static void Reset(string dataPath = null, int seed = 0)
		{
			building = false;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear();
			pendingLevel = null; pendingAsync = null; keysNext.Clear(); keysNow.Clear(); Output.Clear();
			Time.time = 0; Time.frameCount = 0;
			Random.seed = seed;
			Application.persistentDataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Application.persistentDataPath);
			Application.loadedLevelName = "";
			Resources.cache.Clear();
			PlayerPrefs.Load();
		}

		public static void LoadScene(string name)
		{
			Action build;
			pendingLevel = null; pendingAsync = null;
			if (!scenes.TryGetValue(name, out build)) { Print("[error] no scene named " + name); return; }
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
			Application.loadedLevelName = name;
			building = true;
			try { build(); } catch (Exception e) { Error(e); } finally { building = false; }
			// As after Unity deserializes a scene: Awake, then OnEnable, to every active component.
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (!c.awoken && !c.destroyed && go.activeInHierarchy) { c.awoken = true; Send(c, "Awake"); }
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c.awoken && !c.onEnabled && !c.destroyed && Enabled(c) && go.activeInHierarchy) { c.onEnabled = true; Send(c, "OnEnable"); }
		}

		public static void Seconds(float s) { Step((int)Math.Round(s / FrameTime)); }
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			keysNow = keysNext; keysNext = new HashSet<KeyCode>();
			List<Component> list = new List<Component>();
			foreach (GameObject go in ActiveObjects()) list.AddRange(go.components);
			StartPending(list);
			foreach (Component c in list) if (Live(c)) Send(c, "Update");
			foreach (Coroutine co in coroutines.ToArray()) co.Tick();
			coroutines.RemoveAll(co => co.done);
			foreach (Component c in list) if (Live(c)) Send(c, "LateUpdate");
			if (AfterFrame != null) try { AfterFrame(); } catch (Exception e) { Error(e); }
			while (destroyQueue.Count > 0) { Object o = destroyQueue[0]; destroyQueue.RemoveAt(0); DestroyNow(o); }
			if (pendingAsync != null)
			{
				AsyncOperation op = pendingAsync;
				// Load progress here rises by a fixed 0.1 per frame up to 0.9. With activation
				// allowed, a request made before frame 1 loads its scene on frame 10, whatever the
				// scene holds, unlike Unity's real loading.
				if (op.progress >= 0.9f && op.allowSceneActivation) { LoadScene(op.level); op.progress = 1; op.isDone = true; }
				else op.progress = Math.Min(9, ++op.steps) / 10f;
			}
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		static void StartPending(List<Component> list) { foreach (Component c in list) if (Live(c) && !c.started) { c.started = true; Send(c, "Start"); } }

		static bool Enabled(Component c) { return !(c is Behaviour) || ((Behaviour)c).enabledField; }
		static bool Live(Component c) { return !c.destroyed && c.awoken && Enabled(c) && c.go.activeInHierarchy; }

		internal static List<GameObject> ActiveObjects()
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) AddActive(go, l);
			return l;
		}
		static void AddActive(GameObject go, List<GameObject> l)
		{
			if (!go.activeSelf || go.destroyed) return;
			l.Add(go);
			foreach (Transform c in go.transform.children.ToArray()) AddActive(c.gameObject, l);
		}

		internal static MethodInfo Method(System.Type type, string name)
		{
			Dictionary<string, MethodInfo> d;
			if (!methods.TryGetValue(type, out d)) methods[type] = d = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (d.TryGetValue(name, out m)) return m;
			for (System.Type t = type; t != null && m == null && t != typeof(Object); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			return d[name] = m;
		}

		internal static void Send(Component c, string message)
		{
			MethodInfo m = Method(c.GetType(), message);
			if (m == null) return;
			try
			{
				IEnumerator r = m.Invoke(c, null) as IEnumerator;
				if (r != null && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine(r);
			}
			catch (Exception e) { Error(e); }
		}

		internal static void Wake(Component c)
		{
			if (c.destroyed) return;
			if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
			if (!c.onEnabled && !c.destroyed && Enabled(c) && c.go.activeInHierarchy) { c.onEnabled = true; Send(c, "OnEnable"); }
		}

		internal static void Activate(GameObject go)
		{
			if (!go.activeSelf || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) { if (!go.activeInHierarchy) return; Wake(c); }
			foreach (Transform ch in go.transform.children.ToArray()) Activate(ch.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c.onEnabled) { c.onEnabled = false; Send(c, "OnDisable"); }
			foreach (Coroutine co in coroutines) if (co.owner.go == go) co.done = true;
			foreach (Transform ch in go.transform.children.ToArray()) if (ch.gameObject.activeSelf) Deactivate(ch.gameObject);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			if (go == null && comp == null) { o.destroyed = true; return; }
			if (comp is Transform) return;
			List<Component> all = new List<Component>();
			if (go != null) all.AddRange(go.GetComponentsInChildren<Component>(true)); else all.Add(comp);
			foreach (Component c in all) if (c.onEnabled) { c.onEnabled = false; Send(c, "OnDisable"); }
			foreach (Component c in all) if (c.awoken) Send(c, "OnDestroy");
			foreach (Component c in all)
			{
				c.destroyed = true;
				if (comp == null) c.go.destroyed = true; else c.go.components.Remove(c);
			}
			foreach (Coroutine co in coroutines) if (co.owner.destroyed) co.done = true;
			if (comp == null)
			{
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				objects.RemoveAll(g => g.destroyed);
			}
		}

		static string PathOf(GameObject go) { return go.transform.parentT == null ? go.name : PathOf(go.transform.parentT.gameObject) + "/" + go.name; }

		// "NAME#N" is the Nth such object in screen order (clones share a name).
		public static GameObject Find(string nameOrPath)
		{
			int n = 1, hash = nameOrPath.LastIndexOf('#');
			if (hash > 0 && int.TryParse(nameOrPath.Substring(hash + 1), out n)) nameOrPath = nameOrPath.Substring(0, hash);
			foreach (GameObject go in ActiveObjects())
			{
				string p = PathOf(go);
				if ((go.name == nameOrPath || p == nameOrPath || p.EndsWith("/" + nameOrPath)) && --n <= 0) return go;
			}
			return null;
		}

		// As in Unity, Start runs before the input of the frame is handled.
		public static bool Click(string nameOrPath)
		{
			StartPending(ActiveObjects().SelectMany(o => o.components).ToList());
			GameObject go = Find(nameOrPath);
			UI.Button b = go == null ? null : go.GetComponent<UI.Button>();
			if (b == null || !b.enabled || !b.interactable) { Print("[click] " + nameOrPath + ": no active button"); return false; }
			for (Transform t = go.transform; t != null; t = t.parent)
				foreach (Component c in t.gameObject.components.ToArray())
					if (c is ICanvasRaycastFilter && Enabled(c) && !((ICanvasRaycastFilter)c).IsRaycastLocationValid(Vector2.zero, null))
					{ Print("[click] " + nameOrPath + ": blocked by " + t.name); return false; }
			b.onClick.Invoke();
			return true;
		}

		public static bool Type(string nameOrPath, string text)
		{
			GameObject go = Find(nameOrPath);
			UI.InputField f = go == null ? null : go.GetComponent<UI.InputField>();
			UI.Slider s = go == null ? null : go.GetComponent<UI.Slider>();
			if (f != null) f.text = text;
			else if (s != null) s.value = float.Parse(text, CultureInfo.InvariantCulture);
			else { Print("[type] " + nameOrPath + ": no active input field or slider"); return false; }
			return true;
		}

		public static void PressKey(KeyCode key) { keysNext.Add(key); }

		public static GameObject Prefab(GameObject go) { go.SetActive(false); go.prefab = true; return go; }

		public static string Screen()
		{
			StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
			foreach (GameObject go in ActiveObjects())
			{
				string line = "";
				foreach (Component c in go.components)
				{
					if (!Enabled(c)) continue;
					if (c is UI.Text) line += " \"" + ((UI.Text)c).text + "\"";
					else if (c is UI.Image) { UI.Image i = (UI.Image)c; line += " [image " + (i.sprite != null ? i.sprite.name : "none") + (i.type == UI.Image.Type.Filled ? " " + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "") + "]"; }
					else if (c is UI.InputField) line += " [input \"" + ((UI.InputField)c).text + "\"]";
					else if (c is UI.Slider) line += " [slider " + ((UI.Slider)c).value.ToString(CultureInfo.InvariantCulture) + "]";
					else if (c is SpriteRenderer && ((SpriteRenderer)c).enabled && ((SpriteRenderer)c).sprite != null) line += " [sprite " + ((SpriteRenderer)c).sprite.name + "]";
					else if (c is Animator && ((Animator)c).lastTrigger != null) line += " [animator " + ((Animator)c).lastTrigger + "]";
					else if (c is UI.Button) line += ((UI.Button)c).interactable ? " [button]" : " [button off]";
				}
				if (line.Length > 0) sb.Append(PathOf(go)).Append(':').Append(line).Append('\n');
			}
			return sb.ToString();
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		object waitFor;
		float until;
		int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal void Resume()
		{
			frame = Time.frameCount;
			try
			{
				while (stack.Count > 0 && !done)
				{
					if (!stack.Peek().MoveNext()) { stack.Pop(); continue; }
					waitFor = stack.Peek().Current;
					if (waitFor is IEnumerator) { stack.Push((IEnumerator)waitFor); continue; }
					if (waitFor is WaitForSeconds) until = Time.time + ((WaitForSeconds)waitFor).seconds;
					return;
				}
			}
			catch (Exception e) { Engine.Error(e); }
			done = true;
		}

		internal void Tick()
		{
			if (done || frame == Time.frameCount) return;
			if (owner.destroyed || !owner.go.activeInHierarchy) { done = true; return; }
			if (waitFor is WaitForSeconds && Time.time < until - 1e-4f) return;
			if (waitFor is Coroutine && !((Coroutine)waitFor).done) return;
			if (waitFor is AsyncOperation && !((AsyncOperation)waitFor).isDone) return;
			Resume();
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		internal int steps;
		public bool isDone;
		public float progress;
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always false in this stub, unlike Unity, which returns true while running inside the
		/// editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static string persistentDataPath { get; internal set; }
		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { level = name };
			Engine.pendingAsync = op;
			return op;
		}
		/// <summary>
		/// Opens nothing in this stub and only prints the address, unlike Unity, which hands the
		/// URL to the system browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("[url] " + url); }
		/// <summary>
		/// Writes no image file in this stub, unlike Unity. It only prints the name and the fixed
		/// screen size.
		/// </summary>
		public static void CaptureScreenshot(string filename)
		{
			Engine.Print("[screenshot] " + filename + " " + Screen.width + "x" + Screen.height);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		/// <summary>
		/// A fixed 1/30 second in this stub, unlike Unity, where it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Random
	{
		static System.Random rng = new System.Random(0);
		static int seedValue;
		/// <summary>
		/// Setting the seed rebuilds a System.Random, so a given seed yields other numbers than
		/// Unity's own generator does.
		/// </summary>
		public static int seed { get { return seedValue; } set { seedValue = value; rng = new System.Random(value); } }
		public static float value { get { return rng.Next(16777217) / 16777216f; } }
		public static float Range(float min, float max) { return min + value * (max - min); }
		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
	}

	/// <summary>
	/// Only a subset of keys, numbered in sequence from zero. Unity's KeyCode values differ, so a
	/// cast to int gives other numbers.
	/// </summary>
	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public static class Input
	{
		/// <summary>
		/// True only during the one frame after Engine.PressKey queued the key. No device input is
		/// read here, unlike Unity.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.keysNow.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("[log] " + message); }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// A fixed text in this stub, unlike Unity, which reports the device's model.
		/// </summary>
		public static string deviceModel { get { return "stand-in device"; } }
	}

	public class WWWForm
	{
		public Hashtable headers = new Hashtable();
		public byte[] data = new byte[0];
		/// <summary>
		/// Ignores fieldName and only appends the bytes, leaving headers empty, unlike Unity, which
		/// builds a multipart form body and its content type header.
		/// </summary>
		public void AddBinaryData(string fieldName, byte[] contents) { data = data.Concat(contents).ToArray(); }
	}

	// No network here: each request is printed and answered at once with an error.
	public class WWW : YieldInstruction
	{
		public string url, error = "no network (stand-in)", text = "";
		/// <summary>
		/// Every request is logged as a POST, even when postData is null, which in Unity makes a
		/// GET. The headers argument is ignored.
		/// </summary>
		public WWW(string url, byte[] postData, Hashtable headers) { this.url = url; Engine.Print("[www] POST " + url + " " + (postData ?? new byte[0]).Length + " bytes"); }
	}
}
