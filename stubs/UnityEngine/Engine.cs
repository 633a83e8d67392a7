// Stand-in for the Unity player's inner loop: the pieces of one frame (Start, Update, Invoke,
// coroutines, OnGUI, end-of-frame destruction and scene loads) that start/Program.cs runs in
// order, the scenes by build index and name, and the messages the Android side sends back.
// An exception in a script is printed and the frame goes on, as Unity's console does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float left;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<(Object obj, float left)> doomed = new List<(Object, float)>();
		static readonly List<(float due, Action deliver)> messages = new List<(float, Action)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static string nextScene;
		static AsyncOperation nextLoad;
		static bool loading, unloading;
		internal static string sceneName = "";

		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			messages.Clear();
			nextScene = null;
			PlayerPrefs.DeleteAll();
			Time.Reset();
			Input.Release();
			Random.InitState(0);
			Application.quitRequested = false;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			AudioListener.volume = 1;
		}

		// Calls a method by name, public or private, with its one argument or none; optional
		// parameters after the first keep their defaults. Returns whether the object has such a method.
		internal static bool Call(Component target, string method, object arg, bool withArg)
		{
			var key = (target.GetType(), method, withArg && arg != null);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == method && x.GetParameters().Skip(1).All(p => p.IsOptional))
						.OrderBy(x => x.GetParameters().Length == (key.Item3 ? 1 : 0) ? 0 : 1)
						.FirstOrDefault();
				methods[key] = m;
			}
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Select((p, i) => Convert(i == 0 ? arg : null, p)).ToArray();
			try
			{
				object result = m.Invoke(target, args);
				if (result is IEnumerator routine && target is MonoBehaviour mb)
					mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		static object Convert(object arg, ParameterInfo p)
		{
			Type t = p.ParameterType;
			if (arg == null)
				return p.HasDefaultValue ? p.DefaultValue : (t.IsValueType ? Activator.CreateInstance(t) : null);
			if (t.IsInstanceOfType(arg))
				return arg;
			if (t == typeof(string))
				return arg.ToString();
			return System.Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture);
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject))
					yield return g;
		}

		internal static IEnumerable<GameObject> Roots()
		{
			return objects.Where(o => !o.destroyed && o.transform.parent == null).ToArray();
		}

		static IEnumerable<Behaviour> Live()
		{
			return Roots().SelectMany(Tree).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToArray();
		}

		internal static string PathOf(GameObject go)
		{
			Transform p = go.transform.parent;
			return p == null ? go.name : PathOf(p.gameObject) + "/" + go.name;
		}

		// Awake, then OnEnable when enabled, as a component first finds its object active.
		internal static void Wake(Component c)
		{
			if (loading || !(c is Behaviour b) || c.destroyed)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null, false);
			}
			if (b.enabledField && !b.destroyed && b.gameObject.activeInHierarchy)
				Call(b, "OnEnable", null, false);
		}

		internal static void Activated(GameObject go)
		{
			foreach (GameObject g in Tree(go).ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						Wake(c);
		}

		// OnDisable on each enabled script of the objects that were active until now.
		internal static void Deactivated(GameObject go)
		{
			foreach (GameObject g in WasActive(go, true).ToArray())
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
				{
					if (b.awoken && b.enabledField)
						Call(b, "OnDisable", null, false);
					routines.RemoveAll(r => r.owner == b);
				}
		}

		static IEnumerable<GameObject> WasActive(GameObject go, bool top)
		{
			if (!top && !go.activeSelf)
				yield break;
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in WasActive(child.gameObject, false))
					yield return g;
		}

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool was = loading;
			loading = true;
			var copy = new GameObject(source.name) { layer = source.layer, tag = source.tag, activeField = source.activeField };
			loading = was;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component c in source.components.Where(x => !(x is Transform)))
			{
				// MemberwiseClone copies every field, private ones included, and leaves arrays,
				// lists and other referenced objects shared between the original and the copy;
				// Unity's Instantiate copies only serialized fields and gives the copy its own
				// arrays and lists.
				var clone = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				clone.gameObject = copy;
				if (clone is Behaviour b)
					b.awoken = b.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		// Fields that point into the copied hierarchy point at the copies, as Unity's Instantiate does.
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
						f.SetValue(c, mapped);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!(obj is null) && !obj.destroyed)
				doomed.Add((obj, t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			// Only OnDisable is called on the way out, and never OnDestroy; Unity sends OnDestroy
			// to each script that has woken.
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy)
					Deactivated(go);
				foreach (GameObject g in Tree(go).ToArray())
				{
					foreach (Component c in g.components)
						Gone(c);
					g.destroyed = true;
					objects.Remove(g);
				}
				go.transform.SetParent(null, false);
			}
			else if (obj is Component c)
			{
				if (c is Behaviour b && b.awoken && b.enabledField && c.gameObject.activeInHierarchy)
					Call(b, "OnDisable", null, false);
				Gone(c);
				c.gameObject.components.Remove(c);
			}
			else
				obj.destroyed = true;
		}

		static void Gone(Component c)
		{
			c.destroyed = true;
			invokes.RemoveAll(i => i.owner == c);
			routines.RemoveAll(r => r.owner == c);
		}

		// One frame's phases, in Unity's order.

		internal static void DeliverMessages()
		{
			foreach (var m in messages.Where(m => m.due <= Time.unscaledTime).ToArray())
			{
				messages.Remove(m);
				m.deliver();
			}
		}

		// A message from the Android side, delivered at the start of a frame once delay (real
		// seconds) has passed.
		internal static void Post(Action message, float delay) { messages.Add((Time.unscaledTime + delay, message)); }

		internal static void RunStarts()
		{
			foreach (Behaviour b in Live())
				if (b.awoken && !b.started && b.enabledField && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
		}

		internal static void RunEach(string method)
		{
			foreach (Behaviour b in Live())
				if (b.started && b.enabledField && !b.destroyed && b.gameObject.activeInHierarchy)
					Call(b, method, null, false);
		}

		internal static void RunInvokes()
		{
			if (Time.timeScale == 0)
				return;
			foreach (Invocation i in invokes.ToArray())
			{
				i.left -= Time.deltaTime;
				if (i.left <= 0 && invokes.Remove(i) && !i.owner.destroyed)
					Call(i.owner, i.method, null, false);
			}
		}

		internal static void RunCoroutines()
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (!routines.Contains(c))
					continue;
				if (c.waitFor is WaitForSeconds)
					c.waitLeft -= Time.deltaTime;
				else if (c.waitFor is WaitForSecondsRealtime)
					c.waitLeft -= Time.unscaledDeltaTime;
				bool ready = c.waitFor is AsyncOperation op ? op.isDone
					: c.waitFor is Coroutine inner ? inner.done
					: c.waitLeft <= 0;
				if (ready)
					Step(c);
				if (c.done)
					routines.Remove(c);
			}
		}

		internal static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				bool more;
				try
				{
					more = c.stack.Peek().MoveNext();
				}
				catch (Exception e)
				{
					Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
					more = false;
					c.stack.Clear();
				}
				if (!more)
				{
					if (c.stack.Count > 0)
						c.stack.Pop();
					continue;
				}
				object y = c.stack.Peek().Current;
				if (y is IEnumerator nested)
				{
					c.stack.Push(nested);
					continue;
				}
				c.waitFor = y;
				c.waitLeft = y is WaitForSeconds w ? w.seconds : y is WaitForSecondsRealtime r ? r.seconds : 0;
				return;
			}
			c.done = true;
		}

		internal static void EndOfFrame()
		{
			foreach (var d in doomed.ToArray())
			{
				float left = d.left - Time.deltaTime;
				doomed.Remove(d);
				if (d.left <= 0)
					DestroyNow(d.obj);
				else
					doomed.Add((d.obj, left));
			}
			if (nextScene != null)
				LoadNow();
		}

		// Scenes

		internal static AsyncOperation RequestLoad(string name)
		{
			// A scene that is not in the list throws here; Unity logs an error and loads nothing.
			if (!scenes.Any(s => s.name == name))
				throw new ArgumentException("Scene '" + name + "' is not in the build");
			// Progress reads 0.9 from the start and jumps to 1, with isDone set, when LoadNow
			// builds the scene at the end of the frame; Unity's progress climbs as the load goes
			// on.
			var op = new AsyncOperation { progress = 0.9f };
			if (unloading)
				return op;
			nextScene = name;
			nextLoad = op;
			return op;
		}

		internal static string SceneAt(int index) { return scenes[index].name; }

		// The scene's objects go (those kept on load stay); OnDisable of a leaving object may not
		// start another load. Then the new scene is built, and its active objects wake.
		internal static void LoadNow()
		{
			string name = nextScene;
			AsyncOperation op = nextLoad;
			nextScene = null;
			unloading = true;
			foreach (GameObject go in Roots())
				if (!go.keptOnLoad)
					DestroyNow(go);
			unloading = false;
			doomed.RemoveAll(d => d.obj.destroyed);
			var before = new HashSet<GameObject>(objects);
			loading = true;
			sceneName = name;
			try
			{
				scenes.Find(s => s.name == name).build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in Roots().Where(g => !before.Contains(g)))
				if (go.activeInHierarchy)
					Activated(go);
			if (op != null)
			{
				op.progress = 1;
				op.isDone = true;
			}
		}

		internal static void Load(string name)
		{
			RequestLoad(name);
			LoadNow();
		}
	}
}
