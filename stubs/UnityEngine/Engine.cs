// Stand-in for the Unity engine's player loop (messages, coroutines, invokes, destruction, level loads), written for the Krog game; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal float resumeAt;
		internal bool done;
	}

	internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

	internal static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
		internal static string pendingLevel;

		internal static void Reset()
		{
			scene = new List<GameObject>(); coroutines = new List<Coroutine>(); invokes = new List<Invocation>();
			destroys = new List<(Object, float)>(); pendingLevel = null; methodCache.Clear();
		}

		internal static IEnumerable<GameObject> LiveObjects() => scene.Where(g => !g.destroyed).ToList();
		internal static IEnumerable<Component> LiveComponents() =>
			LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).Where(c => !c.destroyed && c.gameObject == c.gameObjectRef);

		internal static Type FindType(string name) =>
			AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
				.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

		// ---- messages ----
		static readonly Dictionary<(Type, string, bool), MethodInfo> methodCache = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			if (methodCache.TryGetValue((type, name, withArg), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
			{
				var all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1).ToList();
				m = all.FirstOrDefault(x => x.GetParameters().Length == (withArg ? 1 : 0)) ?? all.FirstOrDefault();
			}
			return methodCache[(type, name, withArg)] = m;
		}

		internal static bool Call(Component c, string name, object arg, bool withArg)
		{
			var m = FindMethod(c.GetType(), name, withArg);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { withArg ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			object result;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator r && c is MonoBehaviour mb) StartCoroutine(mb, r);
			return true;
		}

		internal static void Send(GameObject go, string name, object arg, bool withArg, bool require = true)
		{
			bool any = false;
			foreach (var c in go.components.ToList())
				if (c is MonoBehaviour && !c.destroyed) any |= Call(c, name, arg, withArg);
			if (!any && require) Debug.Log("SendMessage " + name + " has no receiver!");
		}

		internal static void Awake(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			if (c is Animation a && a.playAutomatically) a.Play();  // its default clip, as "Play Automatically" does
			if (c is MonoBehaviour) { Call(c, "Awake", null, false); if (((Behaviour)c).enabled) Call(c, "OnEnable", null, false); }
		}
		internal static void AwakeTree(GameObject g)
		{
			if (g.prefab || !g.activeInHierarchy) return;
			foreach (var c in g.components.ToList()) Awake(c);
			foreach (Transform t in g.transform) AwakeTree(t.gameObject);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.done) return false;
			// Only destruction ends a coroutine here; Unity also stops an object's coroutines when
			// the object is deactivated.
			if (co.owner.destroyed || co.owner.gameObjectRef.destroyed) { co.done = true; return false; }
			switch (co.waiting)
			{
				case null: return !endOfFrame;
				case WaitForEndOfFrame _: return endOfFrame;
				case WaitForSeconds _: return !endOfFrame && Time.time >= co.resumeAt;
				case Coroutine inner: return !endOfFrame && inner.done;
				case WWW w: return !endOfFrame && w.isDone;
				default: return !endOfFrame;
			}
		}
		static void Step(Coroutine co)
		{
			co.waiting = null;
			while (co.stack.Count > 0)
			{
				var top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				var y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waiting = y;
				if (y is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds;
				return;
			}
			co.done = true;
		}
		internal static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToList())
				if (Ready(co, endOfFrame)) Step(co);
			coroutines.RemoveAll(c => c.done);
		}

		// ---- invokes ----
		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat) =>
			invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
		internal static void CancelInvoke(MonoBehaviour owner, string method) => invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		internal static void RunInvokes()
		{
			foreach (var i in invokes.ToList())
			{
				if (i.owner.destroyed || i.owner.gameObjectRef.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.at || !invokes.Contains(i)) continue;
				if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
				Call(i.owner, i.method, null, false);
			}
		}

		// ---- destruction ----
		internal static void ScheduleDestroy(Object obj, float at) => destroys.Add((obj, at));
		internal static void RunDestroys()
		{
			foreach (var d in destroys.ToList())
				if (d.at <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
		}
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform t in g.transform) DestroyNow(t.gameObject);
				// OnDestroy is sent without OnDisable first, whereas Unity calls OnDisable on an
				// enabled behaviour before OnDestroy.
				foreach (var c in g.components) { if (c is MonoBehaviour && c.awoken) Call(c, "OnDestroy", null, false); c.destroyed = true; }
				g.destroyed = true;
				g.transform.parent?.children.Remove(g.transform);
				scene.Remove(g);
			}
			else if (obj is Transform t2) DestroyNow(t2.gameObject);
			else if (obj is Component c)
			{
				// As with whole objects, no OnDisable is sent before OnDestroy here, unlike Unity.
				if (c is MonoBehaviour && c.awoken) Call(c, "OnDestroy", null, false);
				c.destroyed = true;
				c.gameObjectRef.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Component comp)
			{
				var go = (GameObject)Clone(comp.gameObject, position, rotation);
				return go.components[comp.gameObject.components.IndexOf(comp)];
			}
			if (!(original is GameObject src)) return original.CloneShallow();
			var map = new Dictionary<Object, Object>();
			var root = CloneTree(src, null, map);
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform))
					foreach (var f in Object.SerializedFields(c.GetType()))
						f.SetValue(c, Remap(f.GetValue(c), map));
			root.name = src.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			foreach (var g in map.Values.OfType<GameObject>()) { g.prefab = false; scene.Add(g); }
			AwakeTree(root);
			return root;
		}
		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, false) { tag = src.tag, activeSelf = src.activeSelf };
			map[src] = g;
			g.components.Clear();
			foreach (var c in src.components.Where(c => !c.destroyed))
			{
				var copy = (Component)c.CloneShallow();
				copy.gameObjectRef = g;
				g.components.Add(copy);
				map[c] = copy;
			}
			if (parent != null) g.transform.SetParentLocal(parent);
			foreach (var child in src.transform.children.Where(t => !t.destroyed).ToList()) CloneTree(child.gameObject, g.transform, map);
			return g;
		}
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case Array a:
					var arr = (Array)a.Clone();
					for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
					return arr;
				case IList l when value.GetType().IsGenericType:
					var list = (IList)Activator.CreateInstance(value.GetType());
					foreach (var x in l) list.Add(Remap(x, map));
					return list;
				default: return value;
			}
		}
	}
}
